/*
 * Records a video within optional length limits, both defaulting to 0, and returns a File. It also
 * plays a video by path.
 */
using System.Threading.Tasks;
using File = LorviNo.Core.Models.Tasks.Command.File;

namespace LorviNo.Core.Services.Recording
{
  public interface IVideoService
  {
    Task<File> RecordVideo(int minLength = 0, int maxLength = 0);
    void PlayVideo(string path);
  }
}

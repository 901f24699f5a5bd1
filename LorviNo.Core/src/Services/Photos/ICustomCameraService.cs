/*
 * Takes a photo with the given horizontal and vertical margins and returns its image stream.
 */
using System.IO;
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Photos
{
  public interface ICustomCameraService
  {
    Task<Stream> TakePhotoAsync(float horizontalMargin, float verticalMargin);
  }
}

/*
 * Returns, asynchronously, a stream of the most recently taken photo.
 */
using System.IO;
using System.Threading.Tasks;

namespace LorviNo.Core.Services.Pictures
{
  public interface ILastTakenPhotoProvider
  {
    Task<Stream> GetLastTakenPhotoStream();
  }
}

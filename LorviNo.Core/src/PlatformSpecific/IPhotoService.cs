/*
 * Opens the photo stored at a given path so it can be viewed.
 */
namespace LorviNo.Core.PlatformSpecific
{
  public interface IPhotoService
  {
    void OpenPhoto(string path);
  }
}

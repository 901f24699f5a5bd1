/*
 * Where a photo is picked from: the last one taken, the gallery or the camera.
 */
namespace LorviNo.Core.Services.Pictures
{
  public enum PickPhotoType
  {
    Last,
    Gallery,
    Camera
  }
}

/*
 * Kinds of media file. Image and FuelPriceImage are aliases that share Photo's value of 2.
 */
namespace LorviNo.Core.Models.Tasks.Command
{
  public enum FileType
  {
    Audio,
    Video,
    Photo,
    Image = Photo,
    FuelPriceImage = Photo
  }
}

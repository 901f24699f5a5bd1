/*
 * Screen orientations; Landscape and Left alias LandscapeLeft, and Right aliases LandscapeRight.
 */
namespace LorviNo.Core.Models.Base
{
  public enum Orientation
  {
    Portrait,
    LandscapeLeft,
    LandscapeRight,
    Landscape = LandscapeLeft,
    Left = LandscapeLeft,
    Right = LandscapeRight
  }
}

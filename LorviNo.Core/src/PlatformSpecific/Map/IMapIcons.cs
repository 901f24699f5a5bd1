/*
 * Builds SkiaSharp marker bitmaps: sized text icons in set colours, labelled cluster icons, and
 * tinted normal or selected icons from a resource, with a separate selected variant for iOS.
 */
using SkiaSharp;

namespace LorviNo.Core.PlatformSpecific.Map
{
  public interface IMapIcons
  {
      SKBitmap CreateTextIcon(string text, int width, int height, SKColor color, SKColor textColor);
      SKBitmap CreateClusterIcon(SKBitmap groupIcon, string text);
      SKBitmap CreateIconFromResource(SKBitmap resource, SKColor color);
      SKBitmap CreateSelectedIconFromResource(SKBitmap resource, SKColor color);
      SKBitmap CreateSelectedIconFromResourceiOS(SKBitmap resource, SKColor color);
    }
}

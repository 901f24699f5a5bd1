/*
 * Renders embedded SVG resources to SkiaSharp bitmaps of a requested size;
 * LoadResourceFromEnumDescription first maps a map icon type to its resource name.
 */
using System.Reflection;
using global::SkiaSharp;
using SkiaSharp.Extended.Svg;
using LorviNo.Services.Map.Utils;

namespace LorviNo.Services.Resources
{
    public static class SvgResources
    {
        private const string CatalogSvg = "Resources.Svg";

        public static SKBitmap LoadBitmapFromEmbeddedResource(
            string resourceName,
            int width,
            int height)
        {
            SKBitmap bitmap = new SKBitmap(width, height, false);
            SKCanvas canvas = new SKCanvas(bitmap);
            canvas.Clear(SKColors.Transparent);
            SKPicture skPicture;
            var assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            // The resource name is prefixed with the executing assembly's name and the
            // Resources.Svg folder, so assembly X and "pin.svg" give "X.Resources.Svg.pin.svg".
            var iconName = $"{assemblyName}.{CatalogSvg}.{resourceName}";
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(iconName))
            {
                // The SVG is loaded at the target size and then drawn onto the bitmap cleared to
                // transparent, so uncovered pixels stay transparent.
                skPicture = new SKSvg(new SKSize(width, height)).Load(stream);
            }
            canvas.DrawPicture(skPicture, null);
            return bitmap;
        }

        public static SKBitmap LoadResourceFromEnumDescription(MapIcons.IconType item, int width, int height)
        {
            return LoadBitmapFromEmbeddedResource(
                MapIcons.GetResourceNameFromDescription(item),
                width,
                height);
        }
    }
}

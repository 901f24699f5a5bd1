/*
 * Shared base for map icon providers: it turns the device DPI into a square icon size in pixels,
 * draws cluster badges from the TaskGroup SVG through the icon generator, and converts each
 * SkiaSharp bitmap to the platform image type with the supplied converter. Cluster images are
 * cached by their text; per-task images are left to subclasses.
 */
using System;
using System.Collections.Generic;
using LorviNo.Core.Models.Tasks;
using Xamarin.Essentials;

namespace LorviNo.Services.Map
{
    public abstract class AbstractMapIconsManager<TImage> : IMapIconsManager<TImage>
    {
        protected readonly int _sideOfSquarePx;
        protected readonly Core.PlatformSpecific.Map.IMapIcons _mapIconsGenerator;
        protected readonly Func<SkiaSharp.SKBitmap, TImage> _imageConverter;
        protected double SideOfSquareInInch =  DeviceInfo.Platform == DevicePlatform.iOS ? 0.19 : 0.22;
        protected readonly Dictionary<string, TImage> _cache = new Dictionary<string, TImage>();

        public AbstractMapIconsManager(Func<SkiaSharp.SKBitmap, TImage> converter,
            Core.PlatformSpecific.Map.IMapIcons mapIconsGenerator,
            int dpi)
        {
            // The size is truncated to whole pixels: at 160 dpi off iOS, 160 × 0.22 = 35.2 gives
            // 35; on iOS, 160 × 0.19 = 30.4 gives 30.
            _sideOfSquarePx = (int) (dpi * SideOfSquareInInch);
            _imageConverter = converter;
            _mapIconsGenerator = mapIconsGenerator;
        }

        public bool ShouldRenderAsCluster(int elementsCount, float zoom)
        {
            // Zoom is not consulted; any group of two or more elements is drawn as a cluster.
            return elementsCount >= 2;
        }

        public abstract TImage GetImageForTaskSelected(TaskModelLight taskModelLight);
        public abstract TImage GetImageForTask(TaskModelLight taskModelLight);

        public virtual TImage ClusterIcons(string text)
        {
            if (_cache.TryGetValue(text, out var value))
            {
                return value;
            }
            var resourceFromEnumDescription = Resources.SvgResources.LoadResourceFromEnumDescription(Utils.MapIcons.IconType.TaskGroup, _sideOfSquarePx, _sideOfSquarePx);
            var fiteredText = ChangeTextIfIsParcel(text);
            value = _imageConverter(_mapIconsGenerator.CreateClusterIcon(resourceFromEnumDescription, fiteredText));
            // The cache is keyed by the caller's text before the suffix is added, so "12" is built
            // once and then returns the "12+" badge.
            _cache.Add(text, value);
            return value;
        }

        private string ChangeTextIfIsParcel(string text)
        {
            // Only whole numbers of 10 or more get a "+": "12" becomes "12+", while "9" and
            // non-numeric text come back unchanged.
            if (int.TryParse(text, out var result))
            {
                if (result >= 10)
                {
                    text += "+";
                }
            }

            return text;
        }
    }
}

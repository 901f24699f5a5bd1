/*
 * Builds a normal and a selected marker image for every IconType value up front, using SVG bitmaps
 * sized by the base class and colours from GetColor, then serves per-task images by mapping each
 * task to its IconType. On iOS the selected images come from an iOS-specific generator method,
 * elsewhere from a general one.
 */
using System;
using System.Collections.Generic;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Services.Map.Utils;
using LorviNo.Services.Resources;
using Xamarin.Essentials;
using static LorviNo.Services.Map.Utils.MapIcons;

namespace LorviNo.Services.Map
{
    public class MapIconsManager<TImage> : AbstractMapIconsManager<TImage>
    {
        private readonly Dictionary<IconType, TImage> _markerIcons = new Dictionary<IconType, TImage>();
        private readonly Dictionary<IconType, TImage> _markerIconsSelected = new Dictionary<IconType, TImage>();

        public MapIconsManager(
            Func<SkiaSharp.SKBitmap, TImage> converter,
            IMapIcons mapIconsGenerator, int dpi)
            : base(converter, mapIconsGenerator, dpi)
        {
            // Runs after the base constructor, so _sideOfSquarePx, the converter and the generator
            // are already set.
            CreateMarkersIcons();
        }
    
        private void CreateMarkersIcons()
        {
            // Every defined IconType gets both a normal and a selected entry, so the lookups below
            // succeed for any defined value ConvertThis returns.
            Array values = System.Enum.GetValues(typeof(IconType));
            foreach (IconType iconType in values)
            {
                var bitmap = SvgResources.LoadResourceFromEnumDescription(iconType, _sideOfSquarePx,
                    _sideOfSquarePx);

                SkiaSharp.SKColor skColor = GetColor(iconType);
                var marker = _imageConverter(_mapIconsGenerator.CreateIconFromResource(bitmap, skColor));
                _markerIcons.Add(iconType, marker);

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    var selectedMarker = _imageConverter(_mapIconsGenerator.CreateSelectedIconFromResourceiOS(bitmap, skColor));
                    _markerIconsSelected.Add(iconType, selectedMarker);
                }
                else
                {
                    var selectedMarker = _imageConverter(_mapIconsGenerator.CreateSelectedIconFromResource(bitmap, skColor));
                    _markerIconsSelected.Add(iconType, selectedMarker);
                }
            }
        }

        public override TImage GetImageForTaskSelected(TaskModelLight taskModelLight)
        {
            var iconType = MapIcons.ConvertThis(taskModelLight);
            // The dictionary indexer throws KeyNotFoundException for an IconType that is not in
            // the prebuilt set.
            return _markerIconsSelected[iconType];
        }

        public override TImage GetImageForTask(TaskModelLight taskModelLight)
        {
            var iconType = MapIcons.ConvertThis(taskModelLight);
            return _markerIcons[iconType];
        }
    }
}

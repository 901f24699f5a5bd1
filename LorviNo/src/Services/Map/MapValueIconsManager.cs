/*
 * Draws map markers as text badges that show a task's reward instead of fixed icons. IconCacheKey
 * works out the label, a state from progress and selection, and the background and text colours;
 * the manager builds each badge through the generator on first request and caches it in one
 * dictionary used for both task and cluster badges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Services.Map.Utils;
using static SkiaSharp.SKColors;

namespace LorviNo.Services.Map
{
    /// <summary>
    /// Holds the label, state and colours for one task badge; ToKey joins state and label, so a
    /// selected in-progress task worth 15 PKT gives "ActiveSelected 15 PKT".
    /// </summary>
    internal class IconCacheKey
    {
        enum IconState
        {
            Normal,
            Active,
            NormalSelected,
            ActiveSelected
        }

        readonly SkiaSharp.SKColor ActiveColor = new SkiaSharp.SKColor(0x00007AFF);
        readonly SkiaSharp.SKColor WhiteColor = White.WithAlpha(0xFF);
        readonly SkiaSharp.SKColor SelectedColor = new SkiaSharp.SKColor(0x0068257D);

        readonly IconState state;

        public IconCacheKey(TaskModelLight task, bool selected)
        {
            // A positive cash reward takes priority; otherwise the label is the experience reward
            // with a PKT suffix, such as "15 PKT".
            Value = task.CashReward > 0 ? task.CashRewartString : $"{task.ExpReward} PKT";

            state = IconState.Normal;

            // In-progress tasks map to the Active states and the rest to Normal, each with a
            // Selected variant when selected is true.
            if (task.TaskState == TaskState.InProgress && selected) state = IconState.ActiveSelected;
            else if (task.TaskState == TaskState.InProgress) state = IconState.Active;
            else if (selected) state = IconState.NormalSelected;
        }
        public string Value;
        public string ToKey()
        {
            return $"{state.ToString()} {Value}";
        }
        public SkiaSharp.SKColor ToColor()
        {
            switch (state)
            {
                // Unselected badges share the white background whether or not the task is in
                // progress; only selection changes the colour.
                case IconState.Normal:
                case IconState.Active:
                    return WhiteColor;
                case IconState.NormalSelected:
                    return SelectedColor.WithAlpha(0xFF);
                case IconState.ActiveSelected:
                    return ActiveColor.WithAlpha(0xFF);
                default:
                    return WhiteColor;
            }
        }
        public static float ToWidthMultiplyier(string text)
        {
            var split = text.Split(' ');
            var first = split.FirstOrDefault();
            if (first == null) return 1.5f;
            // Width grows with the first word's length: "5 PKT" gives 1.5, "15 PKT" gives 1.7, and
            // three or more characters cap it at 1.9.
            return (1.5f) + (0.2f * Math.Min(Math.Max(0, first.Length - 1), 2));
        }

        public SkiaSharp.SKColor TextColor
        {
            // Gives black text on the white background and white text on the selected colours.
            get { return ToColor() == WhiteColor ? Black : White; }
        }
    }
    
    public class MapValueIconsManager<TImage> : AbstractMapIconsManager<TImage>
    {
        private readonly Dictionary<string, TImage> _icons = new Dictionary<string, TImage>();
        
        public MapValueIconsManager(Func<SkiaSharp.SKBitmap, TImage> converter, IMapIcons mapIconsGenerator, int dpi)
            : base(converter, mapIconsGenerator, dpi)
        {
            SideOfSquareInInch = 0.2;
        }
        
        /// <summary>
        /// Cluster badges skip the base class cache and "+" suffix and use this class's text
        /// badges.
        /// </summary>
        public override TImage ClusterIcons(string text)
        {
            return GetIcon(text);
        }

        public override TImage GetImageForTask(TaskModelLight taskModelLight)
        {
            var key = new IconCacheKey(taskModelLight, false);
            return GetIcon(key);
        }

        public override TImage GetImageForTaskSelected(TaskModelLight taskModelLight)
        {
            var key = new IconCacheKey(taskModelLight, true);
            return GetIcon(key);
        }

        private TImage GetIcon(string key)
        {
            if (!_icons.ContainsKey(key))
            {     
                // Cluster text is keyed by the raw text and drawn with black text on white.
                _icons.Add(key, _imageConverter(_mapIconsGenerator.CreateTextIcon(key, (int)(_sideOfSquarePx * IconCacheKey.ToWidthMultiplyier(key)), _sideOfSquarePx, White.WithAlpha(0xFF), Black)));
            }

            return _icons[key];
        }

        private TImage GetIcon(IconCacheKey key)
        {
            if (!_icons.ContainsKey(key.ToKey()))
            {
                // Width is _sideOfSquarePx times the label's multiplier, truncated: 35 px × 1.7
                // for "15 PKT" gives 59 px, while the height stays _sideOfSquarePx.
                _icons.Add(key.ToKey(), _imageConverter(_mapIconsGenerator.CreateTextIcon(key.Value, (int)(_sideOfSquarePx * IconCacheKey.ToWidthMultiplyier(key.Value)), _sideOfSquarePx, key.ToColor(), key.TextColor)));
            }

            return _icons[key.ToKey()];
        }
    }
}

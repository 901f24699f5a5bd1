/*
 * Builds SkiaSharp bitmaps for map markers and maps task models to marker kinds. ConvertThis picks
 * an IconType from a TaskModelLight, and GetColor and GetResourceNameFromDescription read that
 * kind's file name and color from its SvgDescription attribute through EnumAttribute. The Create
 * methods then turn a loaded resource bitmap or a text string into a finished marker. Each public
 * Create method passes its image through RoundCorners, which flattens it onto a colored background
 * clipped to a rounded rectangle, and the selected variants add frames with DrawRectangle.
 */
using System;
using LorviNo.Core;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Services.Extentions;
using SkiaSharp;

namespace LorviNo.Services.Map.Utils
{
    public class MapIcons : IMapIcons
    {
        /// <summary>
        /// Draws a two-part label: the text before the first space in large type and the text after
        /// it in small type, raised beside it. text must contain a space, since arr[1] otherwise
        /// throws IndexOutOfRangeException; anything after a second space is dropped.
        /// </summary>
        public SKBitmap CreateTextIcon(string text, int width, int height, SKColor color, SKColor textColor)
        {
            SKBitmap bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque);

            using (var canvas = new SKCanvas(bitmap))
            {
                string[] arr = text.Split(' ');
                string task = arr[0];
                // The three leading spaces widen the measured number, which pushes it further
                // right of the task text.
                string number = "   " + arr[1];

                // Task text is half the bitmap height and the number a fifth of it, so a 60 px
                // high icon uses text sizes 30 and 12.
                SKPaint paint1 = new SKPaint
                {
                    Color = textColor,
                    Style = SKPaintStyle.Fill,
                    IsAntialias = true,
                    TextAlign = SKTextAlign.Center,
                    TextSize = height * 0.5f,
                    FakeBoldText = true
                };

                SKPaint paint2 = new SKPaint
                {
                    Color = textColor,
                    Style = SKPaintStyle.Fill,
                    IsAntialias = true,
                    TextAlign = SKTextAlign.Center,
                    TextSize = height * 0.2f,
                    FakeBoldText = true
                };

                SKRect bounds1 = new SKRect();
                paint1.MeasureText(task, ref bounds1);
                SKRect bounds2 = new SKRect();
                paint2.MeasureText(number, ref bounds2);

                // Both paints center text on x, so the two centers sit half of totalWidth left and
                // right of the middle. Example: widths 40 and 20 give totalWidth 30, and on a 100
                // px bitmap xTask is 35 and xNum is 65.
                float totalWidth = (bounds1.Width + bounds2.Width) / 2;

                float xTask = (bitmap.Width - totalWidth) / 2;
                // MidY of text bounds is negative above the baseline, so subtracting it moves the
                // baseline down until the task glyphs are vertically centered.
                float yTask = bitmap.Height / 2 - bounds1.MidY;

                float xNum = (bitmap.Width + totalWidth) / 2;
                // The number's baseline is lifted by half the height difference of the two texts
                // plus 10 px, so it sits like a superscript.
                float yNum = (yTask - ((bounds1.Height - bounds2.Height) / 2)) - 10;

                var col = new SKColor(0, 0, 0, 255);
                SKImageFilter shadow = SKImageFilter.CreateDropShadow(0f, 0f, 50f, 50f, col, SKDropShadowImageFilterShadowMode.DrawShadowOnly);

                var colNew = new SKColor(0, 0, 0, 0);
                var paintShadow = new SKPaint();
                paintShadow.Style = SKPaintStyle.Fill;
                paintShadow.Color = colNew;
                paintShadow.BlendMode = SKBlendMode.SrcOver;
                paintShadow.IsAntialias = true;

                paintShadow.ImageFilter = shadow;


                canvas.Clear(SKColors.Transparent);
                // The background is inset 5 px on each side so the gray drop shadow drawn with it
                // has room inside the bitmap.
                canvas.DrawRoundRect(5, 5, width - 10, height - 10, 10 ,10, new SKPaint
                {
                    Color = color,
                    ImageFilter = SKImageFilter.CreateDropShadow(1, 1, 3, 3, SKColors.Gray, SKDropShadowImageFilterShadowMode.DrawShadowAndForeground)
                });

                canvas.DrawText(task, xTask, yTask, paint1);
                canvas.DrawText(number, xNum, yNum, paint2);
            }

            // The result is flattened onto an opaque background of the same color with 10 px
            // rounded corners.
            return RoundCorners(bitmap, 10, 255, color);
        }

        /// <summary>
        /// Produces a marker twice as wide as groupIcon: the left half holds the text on a
        /// translucent gray tile and the right half the group icon, both on gray rounded
        /// backgrounds at alpha 180.
        /// </summary>
        public SKBitmap CreateClusterIcon(SKBitmap groupIcon, string text)
        {
            SKBitmap bitmap = new SKBitmap(groupIcon.Width * 2, groupIcon.Height, SKColorType.Rgba8888, SKAlphaType.Opaque);

            using (var canvas = new SKCanvas(bitmap))
            {
                SKBitmap textIcon = RoundCorners(CreateRoundedRectangleWithText(groupIcon.Width, groupIcon.Height, text, SKColors.Gray.WithAlpha(180)), 10, 180, SKColors.Gray);
                SKBitmap groupIconResult = RoundCorners(groupIcon, 10, 180, SKColors.Gray);

                canvas.Clear(SKColors.Transparent);
                canvas.DrawBitmap(textIcon, 0, 0);
                canvas.DrawBitmap(groupIconResult, groupIcon.Width, 0);
            }
            return bitmap;
        }

        public SKBitmap CreateIconFromResource(SKBitmap resource, SKColor color)
        {
            // Unselected marker: the resource over its color at alpha 150 with 5 px corners.
            return RoundCorners(resource, 5, 150, color);
        }

        public SKBitmap CreateSelectedIconFromResource(SKBitmap resource, SKColor color)
        {
            // Selected marker: an opaque version wrapped in a white frame and then a gray one;
            // each frame adds its width, so the icon grows by 16 px, 3 px white and 5 px gray per
            // side.
            return DrawRectangle(DrawRectangle(RoundCorners(resource, 5, 255, color), 10, SKColors.White, 6), 10, SKColors.Gray, 10);
        }

        public SKBitmap CreateSelectedIconFromResourceiOS(SKBitmap resource, SKColor color)
        {
            // Same as the selected marker but with frames of 2 and 6 px, so the icon grows by only
            // 8 px.
            return DrawRectangle(DrawRectangle(RoundCorners(resource, 5, 255, color), 10, SKColors.White, 2), 10, SKColors.Gray, 6);
        }
        /// <summary>
        /// Returns a bitmap larger than input by wid in each dimension, filled with a rounded
        /// rectangle in color whose corner radius equals wid, with input drawn centered so the
        /// frame is wid/2 per side. Example: a 40x40 input with wid 6 gives 46x46, with input at
        /// (3, 3).
        /// </summary>
        private static SKBitmap DrawRectangle(SKBitmap input, int radius, SKColor color, int wid = 6)
        {
            SKBitmap bitmap = new SKBitmap(input.Width + wid, input.Height + wid, false);

            using (var canvas = new SKCanvas(bitmap))
            {
                var paint = new SKPaint
                {
                    Color = color,
                    IsAntialias = true,
                    Style = SKPaintStyle.StrokeAndFill
                };
                canvas.Clear(SKColors.Transparent);
                canvas.DrawRoundRect(new SKRect(0, 0, bitmap.Width, bitmap.Height), wid, wid, paint);
                canvas.DrawBitmap(input, wid / 2f, wid / 2f);
            }
            return bitmap;
        }

        /// <summary>
        /// Fills the whole bitmap with color and centers the text in white; rounded corners come
        /// from the caller passing the result to RoundCorners.
        /// </summary>
        private static SKBitmap CreateRoundedRectangleWithText(int height, int width, string text,
            SKColor color)
        {
            var bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Opaque);

            // Text size is the height divided by 2.5 and truncated, for example 20 for a height of
            // 50.
            var heightText = (int)(height / 2.5);
            SKPaint paint = new SKPaint
            {
                Color = SKColors.White,
                Style = SKPaintStyle.Fill,
                IsAntialias = true,
                TextAlign = SKTextAlign.Center,
                TextSize = heightText
            };
            using (var canvas = new SKCanvas(bitmap))
            {
                canvas.DrawColor(color);
                // The baseline sits half the leftover height above the bottom, centering a band of
                // heightText: with height 50 it lies at 35, so the band spans 15 to 35. The x
                // position uses integer division.
                canvas.DrawText(text, width / 2, height - (height - heightText) / 2, paint);
            }

            return bitmap;
        }

        /// <summary>
        /// Paints a background of color at the given alpha, draws input over it, then draws a white
        /// rounded-rectangle mask with DstIn blending so pixels outside the rounded corners are cut
        /// away. The output has the same size as input.
        /// </summary>
        protected static SKBitmap RoundCorners(SKBitmap input, int radious, byte alpha, SKColor color)
        {
            SKBitmap bitmap = new SKBitmap(input.Width, input.Height, SKColorType.Rgba8888, SKAlphaType.Opaque);

            using (var canvas = new SKCanvas(bitmap))
            {
                SKPaint paint = new SKPaint();
                paint.Color = paint.Color.WithAlpha(alpha);

                SKBitmap mask = new SKBitmap(input.Width, input.Height,
                                             SKColorType.Rgba8888, SKAlphaType.Opaque);

                using (var maskCanvas = new SKCanvas(mask))
                {
                    SKPaint maskPaint = new SKPaint
                    {
                        IsAntialias = true,
                        Color = SKColors.White
                    };
                    maskCanvas.Clear(SKColors.Transparent);
                    maskCanvas.DrawRoundRect(new SKRect(0, 0, input.Width, input.Height), radious, radious,
                        maskPaint);

                    // Use DstIn so the mask keeps only the pixels of the input bitmap
                    // that lie inside the rounded rectangle.
                    maskPaint.BlendMode = SKBlendMode.DstIn;

                    // This fill is the background that shows through any transparent parts of
                    // input.
                    canvas.Clear(color.WithAlpha(alpha));

                    canvas.DrawBitmap(input, 0, 0);
                    canvas.DrawBitmap(mask, 0, 0, maskPaint);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Checks run in priority order: a task to be corrected wins over one in progress, which
        /// wins over a cyclical one, and only then does the task type decide. Example: a cyclical
        /// task that is in progress gets IsInProgress.
        /// </summary>
        public static IconType ConvertThis(TaskModelLight value)
        {
            if (value.TaskState == TaskState.ToBeCorrected)
            {
                return IconType.TaskToCorrect;
            }

            if (value.IsInProgress)
            {
                return IconType.IsInProgress;
            }

            if (value.IsCyclical)
            {
                // Cyclical tasks share the Quarantine marker rather than one of the IsCyclical
                // values.
                return IconType.Quarantine;
            }

            switch (value.TaskType)
            {
                case TaskType.Normal:
                case TaskType.NewPersonal:
                    return IconType.Normal;
                case TaskType.RateChoice:
                    return IconType.RatePhotos;
                case TaskType.Priority:
                    return IconType.Priority;
                case TaskType.Informational:
                    return IconType.Info;
                case TaskType.CarsShowrooms:
                    return IconType.CarShowroomsAndServices;
                case TaskType.BanksInsurance:
                    return IconType.BanksAndInsurance;
                case TaskType.Shops:
                    return IconType.Shops;
                case TaskType.Pharmacy:
                    return IconType.Pharmacy;
                case TaskType.GasStations:
                    return IconType.GasStations;
                case TaskType.MinorServices:
                    return IconType.MinorServices;
                case TaskType.HealthcareBeauty:
                    return IconType.HealthcareAndBeauty;
                case TaskType.UtilityBilling:
                    return IconType.GasAndElectricity;
                case TaskType.PublicPlaces:
                    return IconType.PublicPlaces;
                case TaskType.RestaurantsBars:
                    return IconType.RestaurantsAndBars;
                case TaskType.SportRecreation:
                    return IconType.SportAndRecreation;
                case TaskType.Quarantine:
                    return IconType.Quarantine;
                case TaskType.Virus:
                    return IconType.Virus;
                case TaskType.SocialCare:
                    return IconType.SocialCare;
                // Task types without a case of their own fall back to the normal marker.
                default:
                    return IconType.Normal;
            }
        }

        /// <summary>
        /// Every IconType member carries the attribute, but a value outside the enum finds no
        /// field, so EnumAttribute returns null and this line throws NullReferenceException.
        /// </summary>
        public static SKColor GetColor(MapIcons.IconType iconType)
        {
            return iconType.EnumAttribute<SvgDescriptionAttribute>().Color;
        }

        public static string GetResourceNameFromDescription(IconType iconType)
        {
            return iconType.EnumAttribute<SvgDescriptionAttribute>().FileName;
        }

        /// <summary>
        /// Stores each IconType member's resource file name and marker color; the color is built
        /// with SKColor's packed uint constructor.
        /// </summary>
        class SvgDescriptionAttribute : System.Attribute
        {
            public string FileName { get; }
            public SKColor Color { get; }

            public SvgDescriptionAttribute(string fileName, uint color)
            {
                FileName = fileName;
                Color = new SKColor(color);
            }
        }

        /// <summary>
        /// Several kinds share one resource file and differ only by color, and many share the same
        /// color value.
        /// </summary>
        public enum IconType
        {
            [SvgDescription("task_normal.svg", 7039851)] TextOnly,
            [SvgDescription("task_continue.svg", 31487)] IsInProgress,
            [SvgDescription("task_cycle.svg", 16726592)] IsCyclicalPriority,
            [SvgDescription("task_cycle.svg", 7039851)] IsCyclicalNormal,
            [SvgDescription("task_cycle.svg", 1074515)] IsCyclicalInfo,
            [SvgDescription("task_info.svg", 1074515)] Info,
            [SvgDescription("task_normal.svg", 7039851)] Normal,
            [SvgDescription("task_training.svg", 750)] Training,
            [SvgDescription("task_rate.svg", 16757248)] RatePhotos,
            [SvgDescription("task_priority.svg", 16726592)] Priority,
            [SvgDescription("task_group.svg", 4286611584)] TaskGroup,
            [SvgDescription("task_cars_showrooms.svg", 7039851)] CarShowroomsAndServices,
            [SvgDescription("task_banks_and_insurance.svg", 7039851)] BanksAndInsurance,
            [SvgDescription("task_shops.svg", 7039851)] Shops,
            [SvgDescription("task_pharmacy.svg", 7039851)] Pharmacy,
            [SvgDescription("task_gas_stations.svg", 7039851)] GasStations,
            [SvgDescription("task_minor_services.svg", 7039851)] MinorServices,
            [SvgDescription("task_healthcare_and_beauty.svg", 7039851)] HealthcareAndBeauty,
            [SvgDescription("task_gas_and_electricity.svg", 7039851)] GasAndElectricity,
            [SvgDescription("task_public_places.svg", 7039851)] PublicPlaces,
            [SvgDescription("task_restaurants_and_bars.svg", 7039851)] RestaurantsAndBars,
            [SvgDescription("task_sport_and_recreation.svg", 7039851)] SportAndRecreation,
            [SvgDescription("task_to_correct.svg", 15030558)] TaskToCorrect,
            [SvgDescription("task_quarantine.svg", 7039851)] Quarantine,
            [SvgDescription("task_virus.svg", 7039851)] Virus,
            [SvgDescription("task_social_care.svg", 7039851)] SocialCare
        }
    }
}

// Stand-in for the phone's camera and gallery and for a finger on the screen: the launcher answers
// the app's requests for a picture (MvvmCross's picture chooser) with a small picture made now with
// SkiaSharp, moves a finger over a view (down, moves, up), as a drawing or a swipe does, and
// touches a link in a view's text.
using System;
using System.IO;
using System.Linq;
using Android.Runtime;
using Android.Views;
using MvvmCross.Plugin.PictureChooser;
using SkiaSharp;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        /// <summary>
        /// Hands the picture that the app waits for (from the camera or the gallery) a JPEG of 640 by
        /// 480 pixels: a shelf of coloured boxes on a grey wall.
        /// </summary>
        public void Photo()
        {
            MvxPictureRequest request;
            lock (MvxPictureChooserTask.PendingRequests)
            {
                request = MvxPictureChooserTask.PendingRequests.LastOrDefault();
            }
            if (request == null)
            {
                throw new InvalidOperationException("The app asks for no picture.");
            }

            using (var bitmap = new SKBitmap(640, 480))
            using (var canvas = new SKCanvas(bitmap))
            using (var paint = new SKPaint { IsAntialias = true })
            {
                canvas.Clear(new SKColor(200, 200, 205));
                var colors = new[] { SKColors.Red, SKColors.Orange, SKColors.Green, SKColors.Blue };
                for (var i = 0; i < colors.Length; i++)
                {
                    paint.Color = colors[i];
                    canvas.DrawRect(60 + i * 135, 180, 110, 160, paint);
                }
                paint.Color = SKColors.SaddleBrown;
                canvas.DrawRect(20, 340, 600, 30, paint);
                var quality = request.PercentQuality > 0 ? request.PercentQuality : 90;
                var data = bitmap.Encode(SKEncodedImageFormat.Jpeg, quality);
                request.Answer(new MemoryStream(data.ToArray()));
            }
            Settle();
        }

        /// <summary>
        /// Puts a finger down on the view at (fromX, fromY), moves it in steps to (toX, toY) and lifts
        /// it. As on Android, the touch goes to the top-most view inside it that takes it.
        /// </summary>
        public void Swipe(string id, float fromX, float fromY, float toX, float toY)
        {
            var view = Find(id);
            AndroidHost.RunOnMain(() =>
            {
                var time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                var target = TouchTarget(view, MotionEvent.Obtain(time, time, MotionEventActions.Down, fromX, fromY, 0))
                    ?? throw new InvalidOperationException($"No view in #{id} takes the touch.");
                for (var step = 1; step <= 4; step++)
                {
                    target.DispatchTouchEvent(MotionEvent.Obtain(time, time + step * 20, MotionEventActions.Move,
                        fromX + (toX - fromX) * step / 4, fromY + (toY - fromY) * step / 4, 0));
                }
                target.DispatchTouchEvent(MotionEvent.Obtain(time, time + 100, MotionEventActions.Up, toX, toY, 0));
            });
            Settle();
        }

        /// <summary>
        /// Touches the link at that place (from 1, from the text's start) of a view's text: a finger
        /// down and up on it, which the view hands to its movement method.
        /// </summary>
        public void Link(string id, int number)
        {
            var view = Find(id) as Android.Widget.TextView ?? throw new InvalidOperationException($"#{id} shows no text.");
            Android.Text.Style.ClickableSpan link = null;
            var offset = -1;
            AndroidHost.RunOnMain(() =>
            {
                var text = view.TextFormatted as Android.Text.ISpanned;
                link = text?.GetSpans(0, view.Text.Length, null).OfType<Android.Text.Style.ClickableSpan>().OrderBy(text.GetSpanStart).ElementAtOrDefault(number - 1);
                if (link != null)
                {
                    // The place nearest the link's middle where it, and no link set before it, takes the touch.
                    var start = text.GetSpanStart(link);
                    var end = Math.Min(text.GetSpanEnd(link), view.Text.Length);
                    offset = Enumerable.Range(start, Math.Max(0, end - start + 1)).OrderBy(o => Math.Abs(2 * o - start - end))
                        .Where(o => text.GetSpans(o, o, null).OfType<Android.Text.Style.ClickableSpan>().FirstOrDefault() == link).DefaultIfEmpty(-1).First();
                }
            });
            if (link == null || offset < 0)
            {
                throw new InvalidOperationException(link == null ? $"#{id} has no link {number}." : $"#{id}'s link {number} lies under another link.");
            }
            AndroidHost.RunOnMain(() =>
            {
                var line = view.Text.Substring(0, offset).Count(c => c == '\n');
                float x = offset - view.Layout.GetLineStart(line) + view.TotalPaddingLeft - view.ScrollX;
                float y = line * view.LineHeight + view.TotalPaddingTop - view.ScrollY;
                var time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                view.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, 0));
                view.DispatchTouchEvent(MotionEvent.Obtain(time, time + 100, MotionEventActions.Up, x, y, 0));
            });
            Settle();
        }

        private static View TouchTarget(View view, MotionEvent down)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return null;
            }
            if (view is ViewGroup group)
            {
                for (var i = group.ChildCount - 1; i >= 0; i--)
                {
                    var target = TouchTarget(group.GetChildAt(i), down);
                    if (target != null)
                    {
                        return target;
                    }
                }
            }
            return view.DispatchTouchEvent(down) ? view : null;
        }
    }
}

// Stand-in for the phone's camera and gallery and for a finger on the screen: the launcher answers
// the app's requests for a picture (MvvmCross's picture chooser) with a small picture made now with
// SkiaSharp, and moves a finger over a view (down, moves, up), as a drawing or a swipe does.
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

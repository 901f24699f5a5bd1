/*
 * Runs a landscape drawing screen whose Skia canvas is driven by DrawingViewModel. Touches go
 * through MoveGestureRecognizer, each repaint calls the view model's PaintSurface, and the
 * activity serves as the view model's canvas facade for invalidation and coordinate conversion.
 * When the view model raises OnImageAccepted, the image is written as a PNG under the cache
 * directory and announced in a DrawingCompleteMessage, and then the view model is closed. That
 * handler is attached only between OnResume and OnPause.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Com.Lilarcor.Cheeseknife;
using SkiaSharp;
using SkiaSharp.Views.Android;
using System;
using System.IO;
using System.Threading.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Drawing;
using LorviNo.Core.ViewModels.Rate;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Utils;
using File = LorviNo.Core.Models.Tasks.Command.File;

namespace LorviNo.Droid.Activities.Drawing
{
    [Activity(Label = "Rysuj",
        Theme = "@style/RatePhotoTheme",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class DrawingActivity : BaseApplicationMvxActivity<DrawingViewModel, string>,
        RatePhotosViewModel.ICanvasFacade
    {
        [InjectView(Resource.Id.canvas)]
        private SKCanvasView _canvas;

        public DrawingActivity() : base()
        {
        }

        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java instance of this activity.
        /// </summary>
        public DrawingActivity(IntPtr ptr, Android.Runtime.JniHandleOwnership ownership) : base(ptr, ownership)
        {
        }

        public override int LayoutId => Resource.Layout.activity_drawing;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);


            // Set before touches or paints can arrive, since the view model calls back through
            // this facade.
            ViewModel.CanvasFacade = this;
            _canvas.SetOnTouchListener(new MoveGestureRecognizer(ViewModel));
            _canvas.PaintSurface += _canvas_PaintSurface;
            var scale = Resources.DisplayMetrics.Density;
            // Density in pixels per dp, for example 2.0 on a 320 dpi screen.
            ViewModel.Scale = scale;
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Subscribing here and unsubscribing in OnPause means an accepted image is handled
            // only while the screen is in the foreground, and the handler is never attached twice.
            ViewModel.OnImageAccepted += ViewModel_OnImageAccepted;
        }

        protected override void OnPause()
        {
            ViewModel.OnImageAccepted -= ViewModel_OnImageAccepted;
            base.OnPause();
        }

        private async void ViewModel_OnImageAccepted(SKImage obj)
        {
            File file = await SKImageToFile(obj);

            ServicesLocation.Messenger.Publish(new Core.Messenging.Messages.Drawing.DrawingCompleteMessage(
                this, file));
            // Close runs only after Publish returns, so the message carrying the file is sent
            // before the screen goes away.
            await ViewModel.Close();

        }

        private async Task<File> SKImageToFile(SKImage image)
        {
            Java.IO.File signatureDirectory = new Java.IO.File(CacheDir, "signature");
            // Does nothing if the folder already exists; it must exist before CreateTempFile
            // below.
            Directory.CreateDirectory(signatureDirectory.AbsolutePath);
            DroidCacheCleaner.Clean(this, signatureDirectory.AbsolutePath);

            // MobileId is a fresh GUID, independent of the file name.
            var fileId = Guid.NewGuid().ToString();
            // CreateTempFile inserts a unique part between "signature" and ".png", so successive
            // drawings never overwrite one another.
            Java.IO.File signatureFile = Java.IO.File.CreateTempFile("signature", ".png", signatureDirectory);

            var bmp = image.ToBitmap();

            using (var fs = new FileStream(signatureFile.AbsolutePath, FileMode.Create))
            {
                // PNG is lossless, so Android ignores the quality value 90.
                await bmp.CompressAsync(Android.Graphics.Bitmap.CompressFormat.Png, 90, fs);
            }

            return new File()
            {
                FileName = signatureFile.Name,
                FileLocalPath = signatureFile.AbsolutePath,
                Type = FileType.Image,
                MobileId = fileId
            };
        }

        private void _canvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            ViewModel.PaintSurface(e.Surface, e.Info);
        }

        public void Invalidate()
        {
            _canvas.Invalidate();
        }

        public SKPoint ConvertToPixel(int x, int y)
        {
            var scale = Resources.DisplayMetrics.Density;
            // Maps a touch point in view pixels to canvas pixels, then divides by density.
            // Example: canvas 2000 wide, view 1000 wide, x = 300, density 2 gives 2000*300/1000/2
            // = 300. CanvasSize is a float, so the division does not truncate.
            return new SKPoint((float)(_canvas.CanvasSize.Width * x / _canvas.Width / scale),
                (float)(_canvas.CanvasSize.Height * y / _canvas.Height / scale));
        }
    }
}

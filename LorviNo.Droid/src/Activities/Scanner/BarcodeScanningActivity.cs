/*
 * Runs a camera preview through a barcode detector limited to EAN-13, EAN-8 and QR codes and
 * passes raw values to the view model. The surface holder callbacks start and stop the camera
 * source on the preview surface. This activity is also the detector's processor, so
 * ReceiveDetections is called with each batch of detections. In continuous mode a new code is
 * reported with a flash and a beep, and the same value is ignored for two seconds. In single-scan
 * mode the first frame handled ends scanning. OnDestroy reports an empty string and releases the
 * player, camera source and detector.
 */
namespace LorviNo.Droid.Activities.Scanner
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Android.App;
	using Android.Gms.Vision;
	using Android.Gms.Vision.Barcodes;
	using Android.Hardware;
	using Android.OS;
	using Android.Views;
	using Android.Views.Animations;
	using Base;
	using Com.Lilarcor.Cheeseknife;
	using Core.Resources;
	using Core.ViewModels.Scanner;
    using Xamarin.Essentials;
    using Format = Android.Graphics.Format;

    [Activity(Theme = "@style/StartScreenTheme", Label = "Logowanie", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class BarcodeScanningActivity : BaseApplicationMvxActivity<BarcodeScanningViewModel, Func<string, Task<bool>>>, ISurfaceHolderCallback, Detector.IProcessor
	{

		#region Fields

		[InjectView(Resource.Id.preview)]
		private SurfaceView _cameraPreview;

        [InjectView(Resource.Id.blingView)]
		private View _blingView;

		private BarcodeDetector _barcodeDetector;
		private CameraSource _cameraSource;
		private bool _requestedLayoutSizeChange;
		/// <summary>
		/// Last value reported in continuous mode; cleared two seconds after each report so the
		/// same code can be reported again.
		/// </summary>
		private string _lastScanned;
		/// <summary>
		/// Set after the first frame handled in single-scan mode; from then on ReceiveDetections
		/// returns at once.
		/// </summary>
		private bool _singleScanDone;
		private Android.Media.MediaPlayer _player;

		#endregion Fields

		#region Properties

		public override int LayoutId => Resource.Layout.activity_barcode_reader;
		
		#endregion Poperties

		#region Methods

		protected override void OnCreateView(Bundle bundle)
		{
			base.OnCreateView(bundle);

			var cameraResolution = GetCameraResolution();

			_barcodeDetector = new BarcodeDetector.Builder(this).SetBarcodeFormats(BarcodeFormat.Ean13|BarcodeFormat.QrCode|BarcodeFormat.Ean8).Build();

			// Requests a preview as wide as the screen in pixels and 960 high, with autofocus.
			_cameraSource = new CameraSource.Builder(this, _barcodeDetector)
												.SetRequestedPreviewSize(Resources.DisplayMetrics.WidthPixels, 960)
												.SetAutoFocusEnabled(true)
												.Build();

			_cameraPreview.Holder.AddCallback(this);
			_barcodeDetector.SetProcessor(this);

			bool isOperational = _barcodeDetector.IsOperational;
            _player = Android.Media.MediaPlayer.Create(this, Resource.Raw.beep);


		}

		/// <summary>
		/// Fades the flash view in over 200 ms and out over 300 ms, then sets it Gone. The work is
		/// posted to the main thread because it touches views and is called from ReceiveDetections.
		/// </summary>
		private void Bling()
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				_blingView.Visibility = ViewStates.Visible;

				var outAnimation = new AlphaAnimation(alphaFrom: 1f, alphaTo: 0f)
				{
					Duration = 300,
					FillBefore = true,
					FillAfter = true,
					FillEnabled = true
				};
				var inAnimation = new AlphaAnimation(alphaFrom: 0f, alphaTo: 1f)
				{
					Duration = 200,
					FillBefore = true,
					FillAfter = true,
					FillEnabled = true
				};
                // The fade-out starts only once the fade-in ends, chaining the two.
                inAnimation.AnimationEnd += delegate {
                    _blingView.StartAnimation(outAnimation);
                };

                outAnimation.AnimationEnd += delegate
                {
                    _blingView.Visibility = ViewStates.Gone;
                };
				
                _blingView.StartAnimation(inAnimation);
			});
		
		}

		private void Beep()
		{
            _player.Start();

		}

		/// <summary>
		/// Opens each back-facing camera and returns the first supported preview size whose height
		/// equals the screen width in pixels, releasing the camera before returning. Returns
		/// Size.Empty when no camera has such a size.
		/// </summary>
		private System.Drawing.Size GetCameraResolution()
		{
			int cameraCount = Android.Hardware.Camera.NumberOfCameras;
			for (int camIdx = 0; camIdx < cameraCount; camIdx++)
			{
				Camera.CameraInfo info = new Camera.CameraInfo();
				Android.Hardware.Camera.GetCameraInfo(camIdx, info);

				if (info.Facing == CameraFacing.Back)
				{
					Camera camera = Android.Hardware.Camera.Open(camIdx);
					Camera.Parameters cameraParam = camera.GetParameters();

					var resolutions = cameraParam.SupportedPreviewSizes;
					foreach (var resolution in resolutions)
					{
						if (Resources.DisplayMetrics.WidthPixels == resolution.Height)
						{
							int width = resolution.Width;
							int height = resolution.Height;
							camera.Release();
							return new System.Drawing.Size(width, height);
						}
					}

					camera.Release();
				}
			}

			return System.Drawing.Size.Empty;
		}

		public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
		{
		}

		public void SurfaceCreated(ISurfaceHolder holder)
		{
            try
            {
                // An InvalidOperationException from starting is swallowed, leaving the preview
                // without a camera feed.
                _cameraSource.Start(_cameraPreview.Holder);
            } catch (InvalidOperationException) { }
		}

		public void SurfaceDestroyed(ISurfaceHolder holder)
		{
			_cameraSource.Stop();
		}

		public void ReceiveDetections(Detector.Detections detections)
		{
			// Frames delivered before the posted release runs are ignored, so a single scan is
			// reported and released once.
			if (_singleScanDone)
			{
				return;
			}

			// A non-operational detector is reported as a failure; in single-scan mode scanning
			// still ends below.
			if (!_barcodeDetector.IsOperational)
			{
				ViewModel.BarcodeScanFailed();
			}
			else
			{
				var barcodes = detections.DetectedItems;

				if (barcodes == null || barcodes.Size() == 0)
				{
					return;
				}

				// Only the first detected barcode in the frame is used.
				var scannedText = ((Barcode)barcodes.ValueAt(0)).RawValue;

				if (ViewModel.ContinousScan)
				{
					// While locked, frames are dropped without updating _lastScanned.
					if (ViewModel.LockScanner)
					{
						return;
					}

					// The same code seen in consecutive frames is reported once. After two seconds
					// _lastScanned is empty, so a code still in view is reported again.
					if (_lastScanned != scannedText)
					{
						_lastScanned = scannedText;
						ViewModel.BarcodeScanned(scannedText);
	                    Bling();
	                    Beep();
						Task.Run(async () => {
							await Task.Delay(2000);
							_lastScanned = string.Empty;
						});
					}
				}
				else
				{
					// Single-scan mode reports without the duplicate check; the flag set below
					// stops later frames.
					ViewModel.BarcodeScanned(scannedText);
	            }
			}

			// In single-scan mode the camera source is stopped and the detector released after the
			// first frame it handles, so no further results arrive.
			if (!ViewModel.ContinousScan)
			{
				_singleScanDone = true;
				// The flag is set before the stop and release are posted, so frames arriving
				// before the posted work runs are dropped.
				MainThread.BeginInvokeOnMainThread(() =>
				{
					_cameraSource.Stop();
					_barcodeDetector.Release();
					_barcodeDetector.Dispose();
				});
			}
		}

		public void Release()
		{
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Reports an empty string to the view model when the activity is destroyed.
			ViewModel.BarcodeScanned(string.Empty);
			_player?.Release();
			_cameraSource?.Release();
			_barcodeDetector?.Dispose();
		}
		
		protected override IEnumerable<Activities.Base.IBackPressedCommand> GetBackPressedCommands()
		{
			yield return new Activities.Base.BackPressCommands.Scanner.BarcodeScannerBackPressedCommand(this);
		}

		#endregion Methods
	}
}

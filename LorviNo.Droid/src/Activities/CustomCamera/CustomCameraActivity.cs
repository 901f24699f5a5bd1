/*
 * Runs a portrait Camera2 screen that shows a live preview on a texture view, takes one still
 * picture on a button press, and hands it to the view model as a JPEG stream. The camera opens
 * once the preview texture is ready and closes in OnPause. A one-permit semaphore is held from the
 * open request until a device state callback fires. A shot goes through LockFocus, then the shared
 * capture callback, then CaptureStillPicture into the image reader, after which UnlockFocus
 * restores the repeating preview. OnImageAvailable decodes, downsamples and rotates the frame,
 * shows it, recompresses it and passes it on.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Hardware.Camera2;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using MvvmCross.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Camera;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Views;
using Java.Util.Concurrent;
using CameraManager = Android.Hardware.Camera2.CameraManager;
using Size = Android.Util.Size;
using Android.Media;
using Java.Lang;
using Java.Nio;
using Com.Lilarcor.Cheeseknife;
using AndroidX.Core.Content;
using Android;
using AndroidX.Core.App;
using System.Collections.Generic;
using Google.Android.Material.FloatingActionButton;

namespace LorviNo.Droid.Activities.CustomCamera
{
    [Activity(Label = "CustomCamera", Theme = "@style/StartScreenTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class CustomCameraActivity : BaseApplicationMvxActivity<CustomCameraViewModel, CustomCameraNavigationData>, ImageReader.IOnImageAvailableListener
    {
        #region Constants

        /// <summary>
        /// Preview size limits in pixels (1920×1080); ChooseOptimalSize rejects any choice wider or
        /// taller than the bounds it is given.
        /// </summary>
        private const int MaxPreviewWidth = 1920;
        private const int MaxPreviewHeight = 1080;

        /// <summary>
        /// Open camera device; set in OnOpened and cleared by CloseCamera, OnDisconnected and
        /// OnError, so null means no usable camera.
        /// </summary>
        private CameraDevice _cameraDevice;

        /// <summary>
        /// Reader whose surface receives still captures; it is one of the capture session's outputs
        /// and is closed in CloseCamera.
        /// </summary>
        private ImageReader _imageReader;

        /// <summary>
        /// Repeating preview request built in OnConfigured; UnlockFocus restarts the preview with
        /// it.
        /// </summary>
        private CaptureRequest _previewRequest;
        /// <summary>
        /// Builder shared by the preview, focus-lock, precapture and unlock requests; each step
        /// sets its own keys before Build, so values set by one step carry over to the next.
        /// </summary>
        private CaptureRequest.Builder _previewRequestBuilder;
        /// <summary>
        /// Single callback for preview and focus-step captures, created in the parameterless
        /// constructor.
        /// </summary>
        private readonly CameraCaptureCallback _captureCallback;

        /// <summary>
        /// Handler on the background thread that camera and capture callbacks are posted to;
        /// created in StartBackgroundThread and nulled in StopBackgroundThread.
        /// </summary>
        private Handler _backgroundHandler;
        private HandlerThread _backgroundThread;

        [InjectView(Resource.Id.cameraPictureWholePreview)]
        AutoFitTextureView _cameraPreview;

        #endregion

        #region Fields

        private string _cameraId;

        private CameraManager _cameraManager;

        /// <summary>
        /// JPEG orientation in degrees used for the last still capture, from GetOrientation;
        /// OnImageAvailable reads it to decide whether to rotate the bitmap.
        /// </summary>
        private int _cameraPictureTakenRotation;

        /// <summary>
        /// Session set in OnConfigured; LockFocus, CaptureStillPicture and UnlockFocus all send
        /// their requests through it.
        /// </summary>
        private CameraCaptureSession _captureSession;

        /// <summary>
        /// When false, SetAutoFlash leaves the AE mode as it is.
        /// </summary>
        private bool _flashSupported;

        private FocusTouchListner _focusTouchListener;

        [InjectView(Resource.Id.cameraOverlayView)] 
        private OverlayView _overlayView;

        /// <summary>
        /// One-permit lock held from OpenCamera until a CameraStateCallback method releases it, and
        /// around CloseCamera, so an open and a close don't overlap.
        /// </summary>
        private readonly Semaphore _openCloseLock = new Semaphore(1);

        [InjectView(Resource.Id.image)] 
        private ImageView _preview;

        /// <summary>
        /// Buffer size for the preview texture; ConfigureTransform does nothing while it is null.
        /// </summary>
        private Size _previewSize;

        /// <summary>
        /// Last decoded picture, recycled when a new one replaces it or in OnDestroy.
        /// </summary>
        private Bitmap _resultBitmap;

        /// <summary>
        /// Sensor orientation in degrees, added in GetOrientation.
        /// </summary>
        private int _sensorOrientation;

        /// <summary>
        /// Step of the still-capture sequence; LockFocus, RunPrecaptureSequence and UnlockFocus set
        /// it.
        /// </summary>
        private CameraState _state;

        private bool _manualFocus;

        /// <summary>
        /// Maps a display rotation to a base angle in degrees for GetOrientation; it is static, so
        /// all instances share it.
        /// </summary>
        private static readonly SparseIntArray Orientations = new SparseIntArray();

        [InjectView(Resource.Id.takePictureButton)]
        private FloatingActionButton _takePictureButton;

        #endregion

        /// <summary>
        /// Fills the rotation table (Rotation0→90, Rotation90→0, Rotation180→270, Rotation270→180)
        /// and creates the shared capture callback.
        /// </summary>
        public CustomCameraActivity()
        {
            Orientations.Append((int) SurfaceOrientation.Rotation0, 90);
            Orientations.Append((int) SurfaceOrientation.Rotation90, 0);
            Orientations.Append((int) SurfaceOrientation.Rotation180, 270);
            Orientations.Append((int) SurfaceOrientation.Rotation270, 180);
            _captureCallback = new CameraCaptureCallback(activity: this);
        }

        /// <summary>
        /// Constructor the Xamarin.Android runtime uses to wrap an existing Java peer; it runs none
        /// of the setup in the parameterless constructor.
        /// </summary>
        public CustomCameraActivity(IntPtr ptr, JniHandleOwnership ownership) : base(ptr, ownership)
        {
        }

        public override int LayoutId => Resource.Layout.activity_camera;

        #region Interface & Abstract _implementations

        /// <summary>
        /// Runs when the reader has a still frame. The first plane's bytes are copied out and the
        /// image is closed at once so the reader can reuse its buffer. The bytes are then decoded
        /// twice: first for the bounds only, then for the pixels with a sample size.
        /// </summary>
        public async void OnImageAvailable(ImageReader reader)
        {
            var image = reader.AcquireLatestImage();
            var buffer = image.GetPlanes()[0].Buffer;
            var bytes = new byte[buffer.Capacity()];
            buffer.Get(bytes);
            image.Close();
            ReleaseCamera();

            // InJustDecodeBounds makes the first decode read only the dimensions, without
            // allocating pixels.
            var options = new BitmapFactory.Options {InJustDecodeBounds = true};

            BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);

            int imageHeight = options.OutHeight;
            int imageWidth = options.OutWidth;

            // Pictures taller than 1500 pixels are downsampled by width / 1500; a 4000×3000 image
            // gives 2, which decodes to about 2000×1500.
            if (imageHeight > 1500)
            {
                options.InSampleSize = imageWidth / 1500;
            }

            options.InJustDecodeBounds = false;

            // Keeps the previous result so it can be freed once the view shows the new one,
            // because a picture can be taken again on the same screen.
            var previousBitmap = _resultBitmap;
            _resultBitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);

            // With a 90° JPEG orientation, a landscape bitmap is turned 90° so the result is
            // portrait; for example, 2000×1500 becomes 1500×2000.
            if (_cameraPictureTakenRotation == 90 && _resultBitmap.Width > _resultBitmap.Height)
            {
                var matrix = new Matrix();
                matrix.PostRotate(90);
                _resultBitmap = Bitmap.CreateBitmap(_resultBitmap, 0, 0, _resultBitmap.Width, _resultBitmap.Height, matrix, true);
            }

            // Views may only be changed on the main thread; the old bitmap is recycled there only
            // after the view shows the new one.
            await Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
            {
                _preview.SetImageBitmap(_resultBitmap);
                previousBitmap?.Recycle();
            });
            using (var jstream = new MemoryStream())
            {
                // Recompressed as JPEG at quality 80, so the view model gets the rotated,
                // downsampled picture rather than the captured bytes.
                await _resultBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 80, jstream);
                bytes = jstream.ToArray();
            }


            // A fresh stream at position 0 over the compressed bytes, because the stream written
            // above has been disposed.
            var dataStream = new MemoryStream(bytes);

            ViewModel.PhotoTaken(dataStream);
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Gets the camera service, wires the take-picture button to TakePicture and sets the focus
        /// touch listener on the overlay; the injected views are ready once base setup has run.
        /// </summary>
        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            _cameraManager = (CameraManager) GetSystemService(CameraService);

            _takePictureButton.Click += (sender, e) => TakePicture();

            _focusTouchListener = new FocusTouchListner(this);
            _overlayView.SetOnTouchListener(_focusTouchListener);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The permission request is asynchronous; the lines below run without waiting for the
            // answer.
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) !=
                Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new[] { Manifest.Permission.Camera }, 50);
            }

            // The background thread must exist first, because OpenCamera passes its handler to the
            // camera manager.
            StartBackgroundThread();

            // If the texture already exists, as on a resume, the camera opens now; otherwise the
            // listener opens it once the surface is ready.
            if (_cameraPreview.IsAvailable)
            {
                OpenCamera(_cameraPreview.Width, _cameraPreview.Height);
            }
            else
            {
                _cameraPreview.SurfaceTextureListener = new PreviewTextureListener(this);
            }
        }

        protected override void OnPause()
        {
            // Closes the camera while the background handler still exists, then stops its thread.
            CloseCamera();
            StopBackgroundThread();

            base.OnPause();
        }

        protected override void OnDestroy()
        {
            // The bitmap is detached from the view before it is recycled, so the view never draws
            // a recycled bitmap.
            _preview?.SetImageBitmap(null);
            _resultBitmap?.Recycle();
            _resultBitmap = null;

            base.OnDestroy();
        }

        /// <summary>
        /// Fits the overlay to the preview and marks an area of interest inset by the view model's
        /// margins, read as percentages. A margin of 50 or more on either axis leaves the overlay
        /// unchanged, since the insets would meet or cross. For example, HorizontalMargin 10 on a
        /// 1080-wide preview gives 108, so the area spans x 108 to 972.
        /// </summary>
        private void SetupMargins()
        {
            if ((int) ViewModel.HorizontalMargin >= 50 || (int) ViewModel.VerticalMargin >= 50)
            {
                return;
            }

            var deviceRotation = (int) WindowManager.DefaultDisplay.Rotation;
            int anotherWidth = 0;
            int anotherHeight = 0;

            // For 90° and 270° the width and height are swapped, so the overlay scale and margins
            // follow the rotated picture.
            switch (GetOrientation(deviceRotation))
            {
                case 0:
                case 180:
                    {
                        anotherWidth = _cameraPreview.Width;
                        anotherHeight = _cameraPreview.Height;
                        break;
                    }
                case 90:
                case 270:
                    {
                        anotherWidth = _cameraPreview.Height;
                        anotherHeight = _cameraPreview.Width;
                        break;
                    }
            }

            _overlayView.SetScaleX(_overlayView.Width, anotherWidth);
            _overlayView.SetScaleY(_overlayView.Height, anotherHeight);

            var marginWidth = (int) ViewModel.HorizontalMargin * anotherWidth / 100;
            var marginHeight = (int) ViewModel.VerticalMargin * anotherHeight / 100;
            _overlayView.SetAreaOfInterest(new Rect(marginWidth, marginHeight, anotherWidth - marginWidth,
                anotherHeight - marginHeight));
        }

        #endregion

        #region CustomActions

        private void StartBackgroundThread()
        {
            // Looper thread that camera callbacks run on; the handler posts work to it.
            _backgroundThread = new HandlerThread("CameraBackground");
            _backgroundThread.Start();
            _backgroundHandler = new Handler(_backgroundThread.Looper);
        }

        private void StopBackgroundThread()

        {
            // QuitSafely lets already queued messages finish before the looper stops, and Join
            // waits for the thread to end; the fields are cleared only if Join succeeds.
            _backgroundThread.QuitSafely();

            try
            {
                _backgroundThread.Join();

                _backgroundThread = null;
                _backgroundHandler = null;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Configures the outputs and the preview transform, then asks the manager to open the
        /// camera. The lock is taken with a 2.5 second timeout and, on success, stays held until
        /// OnOpened, OnDisconnected or OnError releases it. If the open call throws, the catch
        /// releases it here.
        /// </summary>
        private void OpenCamera(int width, int height)
        {
            SetupCameraOutputs(width, height);
            ConfigureTransform(width, height);

            var locked = false;
            try
            {
                if (!_openCloseLock.TryAcquire(2500, TimeUnit.Milliseconds))
                {
                    throw new RuntimeException("Time out waiting to lock camera opening");
                }

                locked = true;
                _cameraManager.OpenCamera(_cameraId, new CameraStateCallback(this), _backgroundHandler);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (locked)
                {
                    _openCloseLock.Release();
                }
            }
        }

        /// <summary>
        /// Blocks until the lock is free, so it cannot run while an open is pending. It then closes
        /// the session, the device and the reader in that order and nulls each.
        /// </summary>
        private void CloseCamera()
        {
            try
            {
                _openCloseLock.Acquire();

                if (null != _captureSession)
                {
                    _captureSession.Close();
                    _captureSession = null;
                }

                if (null != _cameraDevice)
                {
                    _cameraDevice.Close();
                    _cameraDevice = null;
                }

                if (null != _imageReader)
                {
                    _imageReader.Close();
                    _imageReader = null;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                _openCloseLock.Release();
            }
        }

        /// <summary>
        /// Sets the texture view matrix so the preview buffer fills the view for the current
        /// display rotation; the buffer rect swaps the preview width and height. For Rotation90
        /// (value 1) and Rotation270 (value 3), the view is mapped onto the centered buffer and
        /// scaled by the larger of height/previewHeight and width/previewWidth so it covers the
        /// view. It is then rotated by 90×(value−2), which is −90° or 90°. Rotation180 rotates by
        /// 180°, and Rotation0 sets the identity matrix.
        /// </summary>
        private void ConfigureTransform(int width, int height)
        {
            if (_cameraPreview == null || _previewSize == null)
            {
                return;
            }

            var rotation = WindowManager.DefaultDisplay.Rotation;
            var matrix = new Matrix();
            var viewRect = new RectF(0, 0, width, height);
            var bufferRect = new RectF(0, 0, _previewSize.Height, _previewSize.Width);
            var centerX = viewRect.CenterX();
            var centerY = viewRect.CenterY();
            if (rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270)
            {
                bufferRect.Offset(centerX - bufferRect.CenterX(), centerY - bufferRect.CenterY());
                matrix.SetRectToRect(viewRect, bufferRect, Matrix.ScaleToFit.Fill);
                float scale = Java.Lang.Math.Max((float)height / _previewSize.Height, (float)width / _previewSize.Width);
                matrix.PostScale(scale, scale, centerX, centerY);
                matrix.PostRotate(90 * ((int)rotation - 2), centerX, centerY);
            }
            else if (rotation == SurfaceOrientation.Rotation180)
            {
                matrix.PostRotate(180, centerX, centerY);
            }

            _cameraPreview.SetTransform(matrix);
        }

        /// <summary>
        /// Runs from OnOpened. It sizes the texture buffer to the preview size and points the
        /// preview request at the texture surface only. The session is created over both the
        /// texture surface and the reader surface, so later still captures can target the reader
        /// without a new session. A null handler delivers session callbacks on the calling thread's
        /// looper.
        /// </summary>
        private void CreateCameraPreviewSession()
        {

            try
            {
                var texture = _cameraPreview.SurfaceTexture;
                texture.SetDefaultBufferSize(_previewSize.Width, _previewSize.Height);

                Surface surface = new Surface(texture);

                _previewRequestBuilder =
                    _cameraDevice.CreateCaptureRequest(CameraTemplate.Preview);
                _previewRequestBuilder.AddTarget(surface);
                _cameraDevice.CreateCaptureSession(new[] { surface, _imageReader.Surface }.ToList(),
                    new CameraCaptureSessionStateCallback(this),
                    null);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Keeps sizes within maxWidth×maxHeight whose aspect matches (height == width×h/w in
        /// integer math; 1440×1080 matches 4:3 because 1440×3/4 = 1080). It returns the smallest by
        /// area that covers the texture view; if none covers it, the largest that doesn't; if no
        /// size matches at all, the first choice.
        /// </summary>
        private Size ChooseOptimalSize(Size[] choices, int textureViewWidth, int textureViewHeight,
            int maxWidth, int maxHeight, Size aspectRatio)
        {
            var bigEnough = new List<Size>();
            var notBigEnough = new List<Size>();
            int w = aspectRatio.Width;
            int h = aspectRatio.Height;

            foreach (var option in choices)
            {
                if (option.Width <= maxWidth && option.Height <= maxHeight &&
                    option.Height == option.Width * h / w)
                {
                    if (option.Width >= textureViewWidth &&
                        option.Height >= textureViewHeight)
                    {
                        bigEnough.Add(option);
                    }
                    else
                    {
                        notBigEnough.Add(option);
                    }
                }
            }

            if (bigEnough.Any())
            {
                return (Size) Java.Util.Collections.Min(bigEnough, new CompareSizesByArea());
            }
            else if (notBigEnough.Any())
            {
                return (Size) Java.Util.Collections.Max(notBigEnough, new CompareSizesByArea());
            }
            else
            {
                return choices[0];
            }
        }

        /// <summary>
        /// Adds automatic flash to the AE mode only when the device has a flash.
        /// </summary>
        private void SetAutoFlash(CaptureRequest.Builder builder)

        {
            if (_flashSupported)
            {
                builder.Set(CaptureRequest.ControlAeMode, (int) ControlAEMode.OnAutoFlash);
            }
        }

        /// <summary>
        /// Only starts the shot; the rest runs through the capture callback after the focus-lock
        /// request.
        /// </summary>
        private void TakePicture()
        {
            LockFocus();
        }

        /// <summary>
        /// Builds a still request into the reader with continuous-picture AF, auto flash and a JPEG
        /// orientation from the display rotation, then captures once; completion runs UnlockFocus.
        /// Any exception retries recursively: counts 0 to 11 give at most 12 attempts, and a
        /// failure at count 11 makes the view model exit with an error.
        /// </summary>
        private void CaptureStillPicture(int retriesCount = 0)
        {
            try
            {
                if (_cameraDevice == null)
                {
                    return;
                }

                var captureBuilder =
                    _cameraDevice.CreateCaptureRequest(CameraTemplate.StillCapture);
                captureBuilder.AddTarget(_imageReader.Surface);
                captureBuilder.Set(CaptureRequest.ControlAfMode,
                    (int) ControlAFMode.ContinuousPicture);


                SetAutoFlash(captureBuilder);

                var rotation = (int) WindowManager.DefaultDisplay.Rotation;

                _cameraPictureTakenRotation = GetOrientation(rotation);
                captureBuilder.Set(CaptureRequest.JpegOrientation, _cameraPictureTakenRotation);

                // StopRepeating ends the preview stream and AbortCaptures discards in-flight
                // requests, so the still capture is not queued behind them.
                _captureSession.StopRepeating();
                _captureSession.AbortCaptures();

                _captureSession.Capture(captureBuilder.Build(), new CameraCaptureUnlockFocusCallback(this),
                    _backgroundHandler);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);

                if (retriesCount > 10)
                {
                    ViewModel.ExitWithError();
                }
                else
                {
                    CaptureStillPicture(retriesCount + 1);
                }
            }
        }

        /// <summary>
        /// Adds the table angle for a display rotation to the sensor orientation. For example,
        /// Rotation0 (90) with a sensor at 90 gives (90 + 90 + 270) % 360 = 90, and Rotation90 (0)
        /// gives 0.
        /// </summary>
        private int GetOrientation(int rotation)
        {
            return (Orientations.Get(rotation) + _sensorOrientation + 270) % 360;
        }

        /// <summary>
        /// Sends one capture from the preview builder with the AE precapture trigger set, so
        /// exposure metering runs before the still shot.
        /// </summary>
        private void RunPrecaptureSequence()
        {
            try
            {
                // This is how to tell the camera to trigger.
                _previewRequestBuilder.Set(CaptureRequest.ControlAePrecaptureTrigger,
                    (int) ControlAEPrecaptureTrigger.Start);

                // Tell #captureCallback to wait for the precapture sequence to be set.
                _state = CameraState.WaitingPrecapture;
                _captureSession.Capture(_previewRequestBuilder.Build(), _captureCallback,
                    _backgroundHandler);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sends one capture from the preview builder with the AF trigger started,
        /// continuous-picture AF, the FPS range from GetRange, AE unlocked and on, and auto white
        /// balance. The tag is cleared so the capture callback hands the result to Process rather
        /// than its FOCUS_TAG branch. The state becomes WaitingLock before sending, so the first
        /// result is read in that state.
        /// </summary>
        private void LockFocus()
        {
            try
            {
                _previewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int) ControlAFTrigger.Start);

                _previewRequestBuilder.Set(CaptureRequest.ControlAfMode,
                    (int) ControlAFMode.ContinuousPicture);

                var fpsRanges = GetRange();
                _previewRequestBuilder.Set(CaptureRequest.ControlAeTargetFpsRange, fpsRanges);
                _previewRequestBuilder.Set(CaptureRequest.ControlAeLock, false);
                _previewRequestBuilder.Set(CaptureRequest.ControlAeMode, (int) ControlAEMode.On);
                _previewRequestBuilder.Set(CaptureRequest.ControlAwbMode, (int) ControlAwbMode.Auto);

                _previewRequestBuilder.SetTag(null);

                _state = CameraState.WaitingLock;
                _captureSession.Capture(_previewRequestBuilder.Build(), _captureCallback,
                    _backgroundHandler);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Waits up to three seconds for the open/close lock and throws IllegalStateException if it
        /// is still taken; while a device is open, the lock is given back at once.
        /// </summary>
        private void ReleaseCamera()
        {
            if (!_openCloseLock.TryAcquire(3, TimeUnit.Seconds))
            {
                throw new Java.Lang.IllegalStateException("Camera launch failed");
            }

            if (_cameraDevice != null)
            {
                _openCloseLock.Release();
                return;
            }
        }

        /// <summary>
        /// Cancels the AF trigger with one capture, then returns to the Preview state and restarts
        /// the stored repeating request, which OnConfigured built without the trigger.
        /// </summary>
        private void UnlockFocus()
        {
            try
            {
                _previewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int) ControlAFTrigger.Cancel);
                SetAutoFlash(_previewRequestBuilder);
                _captureSession.Capture(_previewRequestBuilder.Build(), _captureCallback,
                    _backgroundHandler);

                _state = CameraState.Preview;
                _captureSession.SetRepeatingRequest(_previewRequest, _captureCallback,
                    _backgroundHandler);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #region Inner classes

        /// <summary>
        /// Opens the camera once the texture exists and refits the transform when its size changes;
        /// returning true from OnSurfaceTextureDestroyed lets the view release the texture.
        /// </summary>
        private class PreviewTextureListener : Java.Lang.Object, TextureView.ISurfaceTextureListener
        {
            private readonly CustomCameraActivity _activity;

            public PreviewTextureListener(CustomCameraActivity activity)
            {
                _activity = activity;
            }

            public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
            {
                _activity.OpenCamera(width, height);
            }

            public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
            {
                return true;
            }

            public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
            {
                _activity.ConfigureTransform(width, height);
            }

            public void OnSurfaceTextureUpdated(SurfaceTexture surface)
            {
            }
        }

        private partial class SeekBarListener : Java.Lang.Object, SeekBar.IOnSeekBarChangeListener
        {
            private readonly CustomCameraActivity _activity;

            public SeekBarListener(CustomCameraActivity activity)
            {
                _activity = activity;
            }

            public void OnStartTrackingTouch(SeekBar seekBar)
            {
            }

            public void OnStopTrackingTouch(SeekBar seekBar)
            {
            }
        }

        /// <summary>
        /// Steps of the still-capture sequence stored in _state.
        /// </summary>
        private enum CameraState
        {
            Preview,
            WaitingLock,
            WaitingPrecapture,
            WaitingNonPrecapture,
            PictureTaken
        }

        /// <summary>
        /// Every outcome of the open request releases the one-permit lock taken in OpenCamera.
        /// OnOpened stores the device and builds the preview session, while OnDisconnected and
        /// OnError close the device and clear the field.
        /// </summary>
        private class CameraStateCallback : CameraDevice.StateCallback
        {
            private readonly CustomCameraActivity _activity;

            public CameraStateCallback(CustomCameraActivity activity)
            {
                _activity = activity;
            }

            public override void OnDisconnected(CameraDevice camera)

            {
                _activity._openCloseLock.Release();
                camera.Close();
                _activity._cameraDevice = null;
            }

            /// <summary>
            /// Reports the error code and device model to App Center Crashes before closing the
            /// device and the view model.
            /// </summary>
            public override async void OnError(CameraDevice camera, [GeneratedEnum] CameraError error)

            {
                var ex = new System.Exception("Custom camera error: " + error);
                var properties = new Dictionary<string, string>();
                properties.Add("error", error.ToString());
                properties.Add("device", Build.Model);
                Crashes.TrackError(ex, properties);
                _activity._openCloseLock.Release();
                _activity?._cameraDevice?.Close();
                _activity._cameraDevice = null;
                await _activity.ViewModel.Close();
            }

            public override void OnOpened(CameraDevice camera)
            {
                _activity._openCloseLock.Release();
                _activity._cameraDevice = camera;
                _activity.CreateCameraPreviewSession();
            }
        }

        /// <summary>
        /// Orders sizes by pixel area. The products are taken as long so large sizes cannot
        /// overflow int, and Signum reduces the difference to −1, 0 or 1; for example, 1920×1080
        /// against 1280×720 gives 2073600 − 921600 &gt; 0, so 1.
        /// </summary>
        private class CompareSizesByArea : Java.Lang.Object, Java.Util.IComparator
        {
            public int Compare(Java.Lang.Object o1, Java.Lang.Object o2)
            {
                var lhs = (Size) o1;
                var rhs = (Size) o2;
                return Java.Lang.Long.Signum((long) lhs.Width * lhs.Height -
                                             (long) rhs.Width * rhs.Height);
            }
        }

        private class CameraCaptureSessionStateCallback : CameraCaptureSession.StateCallback
        {
            private readonly CustomCameraActivity _activity;

            public CameraCaptureSessionStateCallback(CustomCameraActivity activity)
            {
                _activity = activity;
            }

            /// <summary>
            /// Ignores the session if the camera closed meanwhile. Otherwise it stores the session
            /// and gives the preview builder continuous-picture AF, the FPS range, AE unlocked and
            /// auto flash. The built request is kept in _previewRequest and started as the
            /// repeating preview.
            /// </summary>
            public override void OnConfigured(CameraCaptureSession session)
            {
                if (_activity._cameraDevice == null)
                {
                    return;
                }

                _activity._captureSession = session;

                try
                {
                    var fpsRanges = _activity.GetRange();

                    _activity._previewRequestBuilder.Set(CaptureRequest.ControlAfMode,
                        (int) ControlAFMode.ContinuousPicture);
                    _activity._previewRequestBuilder.Set(CaptureRequest.ControlAeTargetFpsRange,
                        fpsRanges);
                    _activity._previewRequestBuilder.Set(CaptureRequest.ControlAeLock, false);

                    _activity.SetAutoFlash(_activity._previewRequestBuilder);

                    _activity._previewRequest = _activity._previewRequestBuilder.Build();
                    _activity._captureSession.SetRepeatingRequest(_activity._previewRequest,
                        _activity._captureCallback, _activity._backgroundHandler);
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            public override void OnConfigureFailed(CameraCaptureSession session)
            {
                // Shows an error sidebar to the user; no preview starts.
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.CustomCamera_ConfigurationFailed,
                    SidebarType.Error, 6000, null, null, false);
            }
        }

        /// <summary>
        /// Used only for the still capture: once it completes, focus is unlocked and the preview
        /// resumes.
        /// </summary>
        private class CameraCaptureUnlockFocusCallback : CameraCaptureSession.CaptureCallback
        {
            private readonly CustomCameraActivity _activity;

            public CameraCaptureUnlockFocusCallback(CustomCameraActivity activity)
            {
                _activity = activity;
            }

            public override void OnCaptureCompleted(CameraCaptureSession session,
                CaptureRequest request, TotalCaptureResult result)
            {
                _activity.UnlockFocus();
            }
        }

        private partial class CameraCaptureCallback : CameraCaptureSession.CaptureCallback
        {
            private readonly CustomCameraActivity _activity;

            public CameraCaptureCallback(CustomCameraActivity activity)
            {
                _activity = activity;
            }

            public override void OnCaptureFailed(CameraCaptureSession session, CaptureRequest request,
                CaptureFailure failure)
            {
                // Only logs the failure reason; the capture sequence does not advance.
                Console.WriteLine(failure.Reason);
                base.OnCaptureFailed(session, request, failure);
            }

            /// <summary>
            /// Partial and full results both clear _manualFocus. A request tagged FOCUS_TAG sets
            /// the AF trigger back to idle (0) and restarts the repeating preview from the builder.
            /// An IllegalStateException, which the session throws once it is no longer active, is
            /// ignored. Other results go to Process.
            /// </summary>
            public override void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request,
                CaptureResult partialResult)
            {
                _activity._manualFocus = false;
                if (request.Tag != null && request.Tag.ToString() == "FOCUS_TAG")
                {
                    //the focus trigger is complete -
                    //resume repeating (preview surface will get frames), clear AF trigger
                    try
                    {
                        _activity._previewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, 0);
                        _activity._captureSession.SetRepeatingRequest(
                            _activity._previewRequestBuilder.Build(), _activity._captureCallback,
                            _activity._backgroundHandler);
                    }
                    catch (IllegalStateException)
                    {
                    }
                }
                else
                {
                    Process(partialResult);
                }
            }

            /// <summary>
            /// Handles the final result the same way OnCaptureProgressed handles partial ones.
            /// </summary>
            public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request,
                TotalCaptureResult result)
            {
                _activity._manualFocus = false;
                if (request.Tag != null && request.Tag.ToString() == "FOCUS_TAG")
                {
                    //the focus trigger is complete -
                    //resume repeating (preview surface will get frames), clear AF trigger
                    try
                    {
                        _activity._previewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, 0);
                        _activity._captureSession.SetRepeatingRequest(
                            _activity._previewRequestBuilder.Build(), _activity._captureCallback,
                            _activity._backgroundHandler);
                    }
                    catch (IllegalStateException)
                    {
                    }
                }
                else
                {
                    Process(result);
                }
            }
        }

        private partial class FocusTouchListner : Java.Lang.Object, View.IOnTouchListener
        {
            private readonly CustomCameraActivity _activity;

            public FocusTouchListner(CustomCameraActivity activity)
            {
                _activity = activity;
            }

        }

        #endregion
    }

}

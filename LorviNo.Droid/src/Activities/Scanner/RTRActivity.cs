/*
 * Runs a camera price scanner built on the ABBYY RTR text capture service. OnCreateView creates
 * the service and overlay, OnResume opens the camera, and SurfaceChanged configures the preview,
 * area of interest and first autofocus. A start-button tap or an autofocus callback then starts
 * recognition. The service asks for frames through OnRequestLatestFrame, and the camera hands them
 * back in OnPreviewFrame. On the first Stable result, OnFrameProcessed stops recognition, parses
 * the lines by scan type into prices and passes them, with a JPEG of the newest frame, to the view
 * model, while a 7-second timer ends a scan without a stable result.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Abbyy.Mobile.Rtr;
using Com.Lilarcor.Cheeseknife;
using MvvmCross;
using MvvmCross.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models;
using LorviNo.Core.Models.Rtr;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels.Scanner;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Utils;
using Camera = Android.Hardware.Camera;
using File = LorviNo.Core.Models.Tasks.Command.File;
using Size = System.Drawing.Size;

namespace LorviNo.Droid.Activities.Scanner
{
    /// <summary>
    /// Portrait-locked screen that hosts the camera preview and implements the surface,
    /// preview-frame and SDK callbacks itself, so every callback works on the fields below.
    /// </summary>
    [Activity(Label = "Logowanie", Theme = "@style/StartScreenTheme", ScreenOrientation = ScreenOrientation.Portrait)]

    public class RTRActivity : BaseApplicationMvxActivity<RTRViewModel, RtrViewModelNavigation>, ISurfaceHolderCallback,
        Camera.IPreviewCallback, ITextCaptureServiceCallback, IRecognitionCoreAPITextRecognitionCallback
    {
        /// <summary>
        /// Shows the recognition progress percentage posted from OnProgress.
        /// </summary>
        [InjectView(Resource.Id.ocr_label)]
        TextView _ocrLabel;

        public override int LayoutId { get { return Resource.Layout.scanner_layout; } }

        /// <summary>
        /// Set true in StartRecognition and false in StopRecognition; the initialisation autofocus
        /// callback reads it so a preview reconfiguration during a scan does not reset the button.
        /// </summary>
        public bool IsRecognizing { get; set; }

        /// <summary>
        /// Copied into startRecognitionWhenReady on each resume that gets past the permission
        /// check.
        /// </summary>
        bool startRecognitionOnAppStart;
        /// <summary>
        /// Created with the activity; End clears all its pending callbacks and messages.
        /// </summary>
        private readonly Handler handler = new Handler();
        /// <summary>
        /// Applied as the preview zoom in ConfigureCameraAndStartPreview.
        /// </summary>
        private int cameraZoom = 1;
        /// <summary>
        /// Margins are cut from each side, so 40% of width leaves the middle 20%. Example: a
        /// 720-pixel-wide display-oriented preview gives left 288 and right 432.
        /// </summary>
        private int areaOfInterestMargin_PercentOfWidth = 40;
        private int areaOfInterestMargin_PercentOfHeight = 20;
        //non Fuel section
        private int areaOfInterestMargin_PercentOfWidth_nonFuel = 25;
        /// <summary>
        /// Non-fuel margins replace the fuel ones in OnCreateView, leaving the middle 50% of width
        /// and 16% of height.
        /// </summary>
        private int areaOfInterestMargin_PercentOfHeight_nonFuel = 42;
        /// <summary>
        /// Name of the license asset passed to Engine.Load.
        /// </summary>
        private string licenseFileName = "XXXX-XXXX-XXXX-XXXX-XXXX-XXXX.ABBYY.LICENSE";
        /// <summary>
        /// Both are set once in CreateTextCaptureService; they stay null if loading threw.
        /// </summary>
        private Engine engine;
        ITextCaptureService textCaptureService;
        /// <summary>
        /// Opened in OnResume and released and set to null in End, so null checks on it gate the
        /// handlers that need the device.
        /// </summary>
        public Camera camera;
        private SurfaceViewWithOverlay surfaceViewWithOverlay;
        /// <summary>
        /// Picked in ConfigureCameraAndStartPreview in sensor orientation; the focus-area math and
        /// StartRecognition read it afterwards.
        /// </summary>
        private Camera.Size cameraPreviewSize;
        /// <summary>
        /// Display orientation in degrees (0, 90, 180 or 270), or -1 when no back camera was found.
        /// </summary>
        private int orientation;
        /// <summary>
        /// True only between StartPreview and StopPreview, so StopPreview does not stop twice.
        /// </summary>
        private bool inPreview;
        /// <summary>
        /// Lets OnFrameProcessed act on a single stable result per scan; ClearRecognitionResults
        /// resets it.
        /// </summary>
        private bool stableResultHasBeenReached;
        /// <summary>
        /// One-shot request that the initialisation autofocus callback consumes to start
        /// recognition without a tap.
        /// </summary>
        public bool startRecognitionWhenReady;
        [InjectView(Resource.Id.start_btn)]
        public Button startButton;
        [InjectView(Resource.Id.scanner_seek_bar_ocr)]
        public SeekBar ocrSeekBar;
        private ISurfaceHolder previewSurfaceHolder;
        /// <summary>
        /// Three callbacks with different follow-ups: start recognition, only refocus, or finish
        /// setup and enable the button.
        /// </summary>
        private Camera.IAutoFocusCallback startRecognitionCameraAutoFocusCallback;
        private Camera.IAutoFocusCallback simpleCameraAutoFocusCallback;
        private Camera.IAutoFocusCallback finishCameraInitialisationAutoFocusCallback;
        private ClickListener _clickLisener;
        /// <summary>
        /// One-shot timer that ends a scan after 7 seconds; null when not armed.
        /// </summary>
        private System.Threading.Timer _autostopTimer;
        /// <summary>
        /// Button text doubles as state: STOP means a scan is running and STARTING blocks
        /// tap-to-focus.
        /// </summary>
        private string BUTTON_TEXT_START = "Skanuj";
        private string BUTTON_TEXT_STOP = "Stop";
        private string BUTTON_TEXT_STARTING = "Starting...";
        /// <summary>
        /// Subfolder of the app cache where frame JPEGs are written; OnCreateView empties it.
        /// </summary>
        private const string CacheSubdir = "LorviNo/Photos";
        /// <summary>
        /// FIFO of frame indices the service asked for. OnPreviewFrame dequeues them in the same
        /// order the camera returns the buffers.
        /// </summary>
        public Queue<int> requestedFrameIndices = new Queue<int>();
        /// <summary>
        /// Recent preview frames, created with size 5; its last entry is taken as the newest frame
        /// when a result image is saved.
        /// </summary>
        private FixedSizedQueue<byte[]> _lastFrames = new FixedSizedQueue<byte[]>(5);
        private int _failureCount = 0;
        /// <summary>
        /// Makes the permission request happen once per activity instance. A later resume goes on
        /// to Camera.Open and, without permission, reaches the error path there.
        /// </summary>
        private bool cameraPermissionRequested;

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);
            // Callbacks are built before anything can call AutoFocus, because AutoFocus passes
            // these fields straight to the camera.
            startRecognitionCameraAutoFocusCallback = new StartRecognitionCameraAutoFocusCallback(this);
            simpleCameraAutoFocusCallback = new SimpleCameraAutoFocusCallback(this);
            finishCameraInitialisationAutoFocusCallback = new FinishCameraInitialisationAutoFocusCallback(this);

            // The overlay is added to the start button's parent layout.
            RelativeLayout layout = (RelativeLayout)startButton.Parent;
            surfaceViewWithOverlay = new SurfaceViewWithOverlay(this);
            RelativeLayout.LayoutParams surfaceLayoutlayoutParams = new RelativeLayout.LayoutParams(
                    RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
            surfaceViewWithOverlay.LayoutParameters = surfaceLayoutlayoutParams;
            // Index 0 puts the preview under the button and the other children of the layout.
            layout.AddView(surfaceViewWithOverlay, 0);

            // Margins must be swapped before ConfigureCameraAndStartPreview runs, since it reads
            // them to build the area of interest.
            if (ViewModel.RtrType != RTRType.Fuel)
            {
                this.areaOfInterestMargin_PercentOfHeight = areaOfInterestMargin_PercentOfHeight_nonFuel;
                this.areaOfInterestMargin_PercentOfWidth = areaOfInterestMargin_PercentOfWidth_nonFuel;
            }

            // Create Text Capture Service
            if (CreateTextCaptureService())
            {
                // Without the surface callback SurfaceCreated never stores a holder, so the
                // preview never starts when the engine failed to load.
                surfaceViewWithOverlay.Holder.AddCallback(this);
            }        

            _clickLisener = new ClickListener(this);
            // A tap anywhere on the layout refocuses through ClickListener.
            layout.SetOnClickListener(_clickLisener);

            startButton.Click += (sender, e) =>
            {
               OnStartButtonClick(startButton);
            };

            _ocrLabel.Text = String.Empty;
            var resolution = GetCameraResolution();

            // Deletes earlier images in the cache subfolder before new ones are written.
            DroidCacheCleaner.Clean(this, CacheSubdir);
        }

        /// <summary>
        /// Runs again after the permission dialog closes, so the early return after requesting does
        /// not stop the camera from opening later.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();

            // Ask for camera permission
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted
                && !cameraPermissionRequested)
            {
                cameraPermissionRequested = true;
                // 50 is the request code for the camera permission request.
                ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.Camera }, 50);
                return;
            }

            ClearRecognitionResults();
            // Queues an automatic start that fires after the first autofocus of the new preview.
            startRecognitionWhenReady = startRecognitionOnAppStart;

            try
            {
                // The parameterless Open takes the first back-facing camera; a device already in
                // use throws here.
                camera = Camera.Open();
            }
            catch (Exception ex)
            {
                // On failure the user gets an error dialog, and an empty price list goes through
                // AcceptResult, which logs whatever fails inside it.
                ShowStartupError(UserInterface.Rrt_Camera_Occupied);
                await AcceptResult(new List<float>());
                return;
            }

            // If the surface already exists, the preview starts now; otherwise SurfaceChanged
            // starts it when the surface arrives.
            if (previewSurfaceHolder != null && camera != null)
            {
                SetCameraPreviewDisplayAndStartPreview();
            }
        }

        public override void Finish()
        {
            // Finish and OnPause can both run End, so End null-checks the timer and camera to cope
            // with repeated calls.
            End();
            base.Finish();
        }

        protected override void OnPause()
        {
            End();
            base.OnPause();
        }

        /// <summary>
        /// Shared teardown for pause and finish. It resets the scan UI state and frees the camera
        /// so another app or a later resume can open it.
        /// </summary>
        private void End()
        {
            // The timer is stopped first so its callback cannot stop recognition after the camera
            // is gone.
            StopTimer();
            handler.RemoveCallbacksAndMessages(null);
            if (textCaptureService != null)
            {
                // The service is stopped before the camera is released.
                textCaptureService.Stop();
            }
            startButton.Text = BUTTON_TEXT_START;
            ClearRecognitionResults();
            stopPreviewAndReleaseCamera();
        }

        private void StartTimer()
        {
            // The callback runs on a thread-pool thread, so it posts to the main thread through
            // the MvvmCross dispatcher before touching views.
            _autostopTimer = new System.Threading.Timer(state =>
            {
                Mvx.IoCProvider.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
                {
                    StopRecognition();
                    // An empty line set makes FuelPricesDetected report an empty price list.
                    FuelPricesDetected(new TextCaptureServiceTextLine[0]);
                });
            });
            // 7000 ms due time with an infinite period makes the timer fire once.
            _autostopTimer.Change(7000, Timeout.Infinite);
        }

        private void StopTimer()
        {
            if (_autostopTimer == null)
                return;

            // Disarms the timer by setting an infinite due time; the field is then cleared so a
            // second call returns early.
            _autostopTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _autostopTimer = null;
        }

        /// <summary>
        /// Opens each front-facing camera in turn and returns the first preview size whose height
        /// equals the screen width in pixels, releasing the camera before returning. Example: a
        /// 1080-pixel-wide screen matches a 1920x1080 size. Size.Empty when nothing matches.
        /// </summary>
        private Size GetCameraResolution()
        {
            int cameraCount = Camera.NumberOfCameras;
            for (int i = 0; i < cameraCount; i++)
            {
                var cameraInfo = new Camera.CameraInfo();
                Camera.GetCameraInfo(i, cameraInfo);

                if (cameraInfo.Facing == CameraFacing.Front)
                {
                    var currentCamera = Camera.Open(i);
                    var parameters = currentCamera.GetParameters();

                    IList<Camera.Size> supportedSizes = parameters.SupportedPreviewSizes;

                    foreach (var size in supportedSizes)
                    {
                        if (Resources.DisplayMetrics.WidthPixels == size.Height)
                        {
                            var wid = size.Width;
                            var hei = size.Height;
                            currentCamera.Release();
                            return new Size(wid, hei);
                        }
                    }
                    currentCamera.Release();
                }
            }
            return Size.Empty;
        }

        private void AdjustSeekBars()
        {
            // Hooks exposure compensation to the seek bar, then puts the bar in the middle of its
            // default 0–100 range.
            ocrSeekBar.SetOnSeekBarChangeListener(new SeekBarExposureCompensationListener(this));
            ocrSeekBar.Progress = 50;
        }

        /// <summary>
        /// Standard back-camera formula (sensor orientation − display rotation + 360) % 360.
        /// Example: sensor 90 with Rotation0 gives 90, and with Rotation270 it gives (90 − 270 +
        /// 360) % 360 = 180.
        /// </summary>
        private int GetCameraOrientation()
        {
            Display display = this.WindowManager.DefaultDisplay;
            int degrees = 0;
            var rotation = display.Rotation;
            switch (rotation)
            {
                case SurfaceOrientation.Rotation0:
                    degrees = 0;
                    break;
                case SurfaceOrientation.Rotation90:
                    degrees = 90;
                    break;
                case SurfaceOrientation.Rotation180:
                    degrees = 180;
                    break;
                case SurfaceOrientation.Rotation270:
                    degrees = 270;
                    break;
            }
            for (int i = 0; i < Camera.NumberOfCameras; i++)
            {
                var cameraInfo = new Camera.CameraInfo();
                Camera.GetCameraInfo(i, cameraInfo);
                if (cameraInfo.Facing == CameraFacing.Back)
                {
                    return (cameraInfo.Orientation - degrees + 360) % 360;
                }
            }
            // -1 matches no case in SetCameraFocusMode, which then throws
            // IllegalArgumentException.
            return -1;
        }

        /// <summary>
        /// After a one-shot focus, the camera switches to continuous video focus when it supports
        /// it. Otherwise every failed focus triggers another attempt through the simple callback.
        /// </summary>
        private void OnAutoFocusFinished(bool success, Camera camera)
        {
            if (IsContinuousVideoFocusModeEnabled(camera))
            {
                SetCameraFocusMode(Camera.Parameters.FocusModeContinuousVideo);
            }
            else if (!success)
            {
                AutoFocus(simpleCameraAutoFocusCallback);
            }
        }

        /// <summary>
        /// Every focus request first applies the area of interest as focus and metering area
        /// through SetCameraFocusMode.
        /// </summary>
        private void AutoFocus(Camera.IAutoFocusCallback callback)
        {
            if (camera != null)
            {
                try
                {
                    // Prefer FOCUS_MODE_AUTO to FOCUS_MODE_MACRO because using FOCUS_MODE_MACRO isn't
                    // very comfortable for the users.
                    SetCameraFocusMode(Camera.Parameters.FocusModeAuto);
                    // Exceptions from the mode change or the focus request are caught and ignored,
                    // and the callback is then not called.
                    camera.AutoFocus(callback);
                }
                catch (Exception)
                {
                }
            }
        }

        private bool IsContinuousVideoFocusModeEnabled(Camera camera)
        {
            return camera.GetParameters().SupportedFocusModes.Contains(Camera.Parameters.FocusModeContinuousVideo);
        }

        /// <summary>
        /// Converts the overlay area of interest from display-oriented preview pixels into the
        /// camera's -1000..1000 coordinate space in sensor orientation, then applies it with the
        /// given focus mode.
        /// </summary>
        private void SetCameraFocusMode(string mode)
        {
            int width = 0;
            int height = 0;
            int minFocusScale = -1000;
            int maxFocusScale = 1000;

            Android.Graphics.Rect areaOfInterest = surfaceViewWithOverlay.GetAreaOfInterest();

            // For 90 and 270 the preview width and height swap, so width and height describe the
            // preview as shown on the portrait display.
            switch (orientation)
            {
                case (0):
                case (180):
                    height = cameraPreviewSize.Height;
                    width = cameraPreviewSize.Width;
                    break;
                case (90):
                case (270):
                    width = cameraPreviewSize.Height;
                    height = cameraPreviewSize.Width;
                    break;
            }

            // Any running autofocus is cancelled before the parameters change.
            camera.CancelAutoFocus();
            Camera.Parameters parameters = camera.GetParameters();

            List<Camera.Area> areaOfInterestAsFocusArea = new List<Camera.Area>();
            Android.Graphics.Rect cameraFocusArea;

            // Each case rotates the rectangle back into sensor orientation. Example for 90 with
            // preview 1280x720 (width 720, height 1280) and area 288,256,432,1024, using scale
            // 2000: left −1000+256·2000/1280 = −600, top 1000−432·2000/720 = −200, right 600,
            // bottom 200.
            switch (orientation)
            {
                case (0):
                    cameraFocusArea = new Android.Graphics.Rect(
                            minFocusScale + areaOfInterest.Left * (maxFocusScale - minFocusScale) / width,
                            minFocusScale + areaOfInterest.Top * (maxFocusScale - minFocusScale) / height,
                            minFocusScale + (areaOfInterest.Right * (maxFocusScale - minFocusScale) / width),
                            minFocusScale + (areaOfInterest.Bottom * (maxFocusScale - minFocusScale) / height));
                    break;
                case (180):
                    cameraFocusArea = new Android.Graphics.Rect(
                           maxFocusScale - areaOfInterest.Right * (maxFocusScale - minFocusScale) / width,
                           maxFocusScale - areaOfInterest.Bottom * (maxFocusScale - minFocusScale) / height,
                           maxFocusScale - (areaOfInterest.Left * (maxFocusScale - minFocusScale) / width),
                           maxFocusScale - (areaOfInterest.Top * (maxFocusScale - minFocusScale) / height));
                    break;
                case (90):
                    cameraFocusArea = new Android.Graphics.Rect(
                            minFocusScale + areaOfInterest.Top * (maxFocusScale - minFocusScale) / height,
                            maxFocusScale - areaOfInterest.Right * (maxFocusScale - minFocusScale) / width,
                            minFocusScale + (areaOfInterest.Bottom * (maxFocusScale - minFocusScale) / height),
                            maxFocusScale - (areaOfInterest.Left * (maxFocusScale - minFocusScale) / width));
                    break;
                case (270):
                    cameraFocusArea = new Android.Graphics.Rect(
                            maxFocusScale - areaOfInterest.Bottom * (maxFocusScale - minFocusScale) / height,
                            minFocusScale + areaOfInterest.Left * (maxFocusScale - minFocusScale) / width,
                            maxFocusScale - (areaOfInterest.Top * (maxFocusScale - minFocusScale) / height),
                            minFocusScale + (areaOfInterest.Right * (maxFocusScale - minFocusScale) / width));
                    break;
                default:
                    throw new Java.Lang.IllegalArgumentException();
            }

            // Weight 800 on the 1..1000 scale the camera API uses for area weights.
            areaOfInterestAsFocusArea.Add(new Android.Hardware.Camera.Area(cameraFocusArea, (int)(1000 * 0.8f)));

            // A maximum of 0 means the device does not support such areas, so focus and metering
            // areas are set only when at least one is allowed.
            if (parameters.MaxNumFocusAreas >= areaOfInterestAsFocusArea.Count)
            {
                parameters.FocusAreas = areaOfInterestAsFocusArea;
            }
            if (parameters.MaxNumMeteringAreas >= areaOfInterestAsFocusArea.Count)
            {
                parameters.MeteringAreas = areaOfInterestAsFocusArea;
            }

            parameters.FocusMode = mode;

            camera.SetParameters(parameters);
        }

        /// <summary>
        /// A failure to attach the surface is swallowed; configuration and seek-bar setup still
        /// run.
        /// </summary>
        private void SetCameraPreviewDisplayAndStartPreview()
        {
            try
            {
                camera.SetPreviewDisplay(previewSurfaceHolder);
            }
            catch (Java.Lang.Throwable)
            {
            }

            ConfigureCameraAndStartPreview(camera);
            AdjustSeekBars();
        }

        private void stopPreviewAndReleaseCamera()
        {
            if (camera != null)
            {
                // The frame callback is detached first so no more frames reach this activity once
                // the camera is released.
                camera.SetPreviewCallbackWithBuffer(null);
                StopPreview();
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
        }

        private void StopPreview()
        {
            if (inPreview)
            {
                camera.StopPreview();
                inPreview = false;
            }
        }

        /// <summary>
        /// OK finishes the activity, while Cancel only closes the dialog. Both buttons and the
        /// title, when the platform title view can be found by id, are tinted the same blue.
        /// </summary>
        private void ShowStartupError(string message)
        {
            var builder = new AlertDialog.Builder(this)
              .SetPositiveButton(UserInterface.Dialog_Ok, (sender, args) => this.Finish())
                    .SetNegativeButton(UserInterface.Dialog_Cancel, (sender, args) => { })
                  .SetTitle(UserInterface.Error_Title_Text)
                  .SetMessage(message);

            var dialog = builder.Show();
            Android.Graphics.Color colorBlue = new Android.Graphics.Color(79, 166, 255);
            dialog.GetButton((int)DialogButtonType.Positive).SetTextColor(colorBlue);
            dialog.GetButton((int)DialogButtonType.Negative).SetTextColor(colorBlue);
            int titleId = dialog.Context.Resources.GetIdentifier("android:id/alertTitle", null, null);
            TextView titleView = (TextView)dialog.FindViewById(titleId);
            if (titleView != null)
            {
                titleView.SetTextColor(colorBlue);
            }
        }

        /// <summary>
        /// Picks the preview size, orientation, NV21 format and area of interest, starts the
        /// preview and asks for a first autofocus whose callback enables the start button.
        /// </summary>
        private void ConfigureCameraAndStartPreview(Camera camera)
        {
            StopPreview();

            orientation = GetCameraOrientation();
            camera.SetDisplayOrientation(orientation);

            Camera.Parameters parameters = camera.GetParameters();
            cameraPreviewSize = null;
            // Keeps the largest-area size that has a side of at most 720. Example: from 1920x1080,
            // 1280x720 and 960x720, 1920x1080 is skipped and 1280x720 (921600 px) beats 960x720
            // (691200 px). The selection assumes at least one size qualifies.
            foreach (Camera.Size size in parameters.SupportedPreviewSizes)
            {
                if (size.Height <= 720 || size.Width <= 720)
                {
                    if (cameraPreviewSize == null)
                    {
                        cameraPreviewSize = size;
                        continue;
                    }
                    int resultArea = cameraPreviewSize.Width * cameraPreviewSize.Height;
                    int newArea = size.Width * size.Height;
                    if (newArea > resultArea)
                    {
                        cameraPreviewSize = size;
                    }
                }
            }
            parameters.SetPreviewSize(cameraPreviewSize.Width, cameraPreviewSize.Height);
            parameters.Zoom = cameraZoom;
            // ABBYY RTR SDK processes only NV21 camera frames.
            // Not all devices support NV21, to find that out, get supported
            // frame formats from camera.getParameters().getSupportedPreviewFormats()
            // and compare them to Android.Graphics.ImageFormatType.NV21 value.
            parameters.PreviewFormat = Android.Graphics.ImageFormatType.Nv21;
            parameters.FocusMode = Camera.Parameters.FocusModeAuto;
            camera.SetParameters(parameters);

            // With a buffered callback, frames arrive only in buffers added through
            // AddCallbackBuffer, which OnRequestLatestFrame does when the service asks.
            camera.SetPreviewCallbackWithBuffer(this);

            ClearRecognitionResults();

            int width = 0;
            int height = 0;
            switch (orientation)
            {
                case (0):
                case (180):
                    width = cameraPreviewSize.Width;
                    height = cameraPreviewSize.Height;
                    break;
                case (90):
                case (270):
                    width = cameraPreviewSize.Height;
                    height = cameraPreviewSize.Width;
                    break;
            }
            // Scales the overlay's coordinate system from view pixels to display-oriented preview
            // pixels, so line quadrangles and the area of interest use preview coordinates.
            surfaceViewWithOverlay.SetScaleX(surfaceViewWithOverlay.Width, width);
            surfaceViewWithOverlay.SetScaleY(surfaceViewWithOverlay.Height, height);

            // Example: width 720 at 40% gives a border of 288 and an area from 288 to 432, and
            // height 1280 at 20% gives 256 to 1024.
            int borderWidth = areaOfInterestMargin_PercentOfWidth * width / 100;
            int borderHeight = areaOfInterestMargin_PercentOfHeight * height / 100;

            surfaceViewWithOverlay.SetAreaOfInterest(new Android.Graphics.Rect(borderWidth, borderHeight, width - borderWidth, height
                - borderHeight));
            camera.StartPreview();

            // The focus area is set after the new area of interest exists, since
            // SetCameraFocusMode reads it.
            SetCameraFocusMode(Camera.Parameters.FocusModeAuto);
            AutoFocus(finishCameraInitialisationAutoFocusCallback);
            inPreview = true;
        }

        /// <summary>
        /// Refocuses on a tap, except while the button shows STARTING. SetCameraFocusMode cancels
        /// autofocus, and that would drop the pending focus whose callback starts recognition.
        /// </summary>
        class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private RTRActivity _activity = null;
            public ClickListener(RTRActivity activity)
            {
                _activity = activity;
            }
            public void OnClick(View v)
            {
                if (_activity.startButton.Text != _activity.BUTTON_TEXT_STARTING)
                {
                    _activity.AutoFocus(_activity.simpleCameraAutoFocusCallback);
                }
            }
        }

        class StartRecognitionCameraAutoFocusCallback : Java.Lang.Object, Camera.IAutoFocusCallback
        {
            private RTRActivity _activity = null;
            public StartRecognitionCameraAutoFocusCallback(RTRActivity activity)
            {
                _activity = activity;
            }

            /// <summary>
            /// Recognition starts whether or not focus succeeded.
            /// </summary>
            public void OnAutoFocus(bool success, Camera camera)
            {
                _activity.OnAutoFocusFinished(success, camera);
                _activity.StartRecognition();
            }
        }

        class SimpleCameraAutoFocusCallback : Java.Lang.Object, Camera.IAutoFocusCallback
        {
            private RTRActivity _activity = null;
            public SimpleCameraAutoFocusCallback(RTRActivity activity)
            {
                _activity = activity;
            }
            public void OnAutoFocus(bool success, Camera camera)
            {
                _activity.OnAutoFocusFinished(success, camera);
            }
        }

        class FinishCameraInitialisationAutoFocusCallback : Java.Lang.Object, Camera.IAutoFocusCallback
        {
            private RTRActivity _activity = null;
            public FinishCameraInitialisationAutoFocusCallback(RTRActivity activity)
            {
                _activity = activity;
            }
            /// <summary>
            /// Finishes the first setup. It enables the start button unless a scan is running, and
            /// starts a queued automatic scan at most once.
            /// </summary>
            public void OnAutoFocus(bool success, Camera camera)
            {
                _activity.OnAutoFocusFinished(success, camera);
                if (_activity.IsRecognizing)
                {
                    return;
                }

                _activity.startButton.Text = _activity.BUTTON_TEXT_START;
                _activity.startButton.Enabled = true;

                if (_activity.startRecognitionWhenReady)
                {
                    _activity.StartRecognition();
                    _activity.startRecognitionWhenReady = false;
                }
            }
        }

        /// <summary>
        /// Loads the engine with the license asset and creates the capture service, with this
        /// activity receiving its callbacks. Each failure kind shows its own dialog, and the method
        /// returns false after any of them.
        /// </summary>
        private bool CreateTextCaptureService()
        {
            try
            {
                engine = Engine.Load(this, licenseFileName);
                textCaptureService = engine.CreateTextCaptureService(this);

                // Sets the custom recognition languages property to two entries separated by a
                // newline.
                textCaptureService.ExtendedSettings.SetNamedProperty("CustomRecognitionLanguages", "PetrolPrice_RegExp.rom" + "\n"+ "UserPattern:1024:NoDictionary");
                return true;
            }
            catch (Java.IO.IOException)
            {
                ShowStartupError("Could not load some required resource files. Make sure to configure " +
                        "'assets' directory in your application and specify correct 'license file name'. See logcat for details.");
            }
            catch (Engine.LicenseException ex)
            {
                var message = ex.Message;

                ShowStartupError("License not valid. Make sure you have a valid license file in the 'assets' directory and specify " +
                    "correct 'license file name' and 'application id'. See logcat for details.");
            }
            catch (Java.Lang.Throwable)
            {
                ShowStartupError("Unspecified error while loading the engine. See logcat for details.");
            }

            return false;
        }

        /// <summary>
        /// Requires a running preview, since cameraPreviewSize, orientation and the surface holder
        /// must already be set.
        /// </summary>
        private void StartRecognition()
        {
            previewSurfaceHolder.SetKeepScreenOn(true);

            // Passes the service its own copy of the overlay rectangle.
            Android.Graphics.Rect areaOfInterest = new Android.Graphics.Rect(surfaceViewWithOverlay.GetAreaOfInterest());

            // Passes the preview size in sensor orientation plus the rotation, rather than the
            // swapped display size.
            textCaptureService.Start(cameraPreviewSize.Width, cameraPreviewSize.Height, orientation, areaOfInterest);

            startButton.Text = BUTTON_TEXT_STOP;
            startButton.Enabled = true;
            IsRecognizing = true;

            StartTimer();
        }

        /// <summary>
        /// Disables the button until teardown ends. One thread stops the service while another
        /// clears keep-screen-on and posts a button reset to the main thread, and both are joined
        /// before the method returns.
        /// </summary>
        private void StopRecognition()
        {
            IsRecognizing = false;

            if (startButton != null)
            {
                startButton.Enabled = false;
            }

            StopTimer();

            ManualResetEvent sync = new ManualResetEvent(false);

            Thread stopA = new Thread(() =>
            {
                textCaptureService?.Stop();
                sync.Set();
            });

            Thread stopB = new Thread(() =>
            {
                previewSurfaceHolder?.SetKeepScreenOn(false);
                Mvx.IoCProvider.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
                {
                    startButton.Text = BUTTON_TEXT_START;
                    startButton.Enabled = true;
                });
            });

            stopA.Start();
            stopB.Start();

            stopA.Join();
            stopB.Join();
        }

        /// <summary>
        /// Resets the stable-result flag and empties the overlay, so a new scan can deliver a
        /// result.
        /// </summary>
        private void ClearRecognitionResults()
        {
            stableResultHasBeenReached = false;
            surfaceViewWithOverlay.SetLines(null, StabilityStatus.NotReady);
            surfaceViewWithOverlay.SetFillBackground(false);
        }

        /// <summary>
        /// Toggles scanning. When the button shows STOP, it stops. Otherwise it shows STARTING with
        /// the button disabled, then either focuses first and starts in the focus callback, or
        /// starts at once under continuous focus.
        /// </summary>
        public void OnStartButtonClick(View view)
        {
            if (camera == null)
            {
                return;
            }

            if (startButton?.Text == BUTTON_TEXT_STOP)
            {
                StopRecognition();
            }
            else
            {
                ClearRecognitionResults();
                startButton.Enabled = false;
                startButton.Text = BUTTON_TEXT_STARTING;

                if (!IsContinuousVideoFocusModeEnabled(camera))
                {
                    AutoFocus(startRecognitionCameraAutoFocusCallback);
                }
                else
                {
                    StartRecognition();
                }
            }
        }

        public void OnError(Java.Lang.Exception p0)
        {
            Console.WriteLine(p0.Message);
        }

        /// <summary>
        /// The service hands over a frame index and an empty buffer. The index is queued and the
        /// buffer given to the camera, which fills it and returns it through OnPreviewFrame.
        /// </summary>
        public void OnRequestLatestFrame(int p0, byte[] p1)
        {
            try
            {
                requestedFrameIndices.Enqueue(p0);
                camera.AddCallbackBuffer(p1);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Runs on every surface change, including size changes, and reconfigures the whole preview
        /// each time.
        /// </summary>
        public void SurfaceChanged(ISurfaceHolder holder, [Android.Runtime.GeneratedEnum] Android.Graphics.Format format, int width, int height)
        {
            if (camera != null)
            {
                SetCameraPreviewDisplayAndStartPreview();
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            previewSurfaceHolder = holder;
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            previewSurfaceHolder = null;
        }

        /// <summary>
        /// The dequeued index pairs this buffer with its request. If the queue is empty, TryDequeue
        /// leaves frameIndex at 0. Each frame is also kept in the recent-frame buffer for the
        /// result image.
        /// </summary>
        public void OnPreviewFrame(byte[] data, Camera camera)
        {
            int frameIndex = 0;
            var status = requestedFrameIndices.TryDequeue(out frameIndex);
            _lastFrames.Enqueue(data);
            textCaptureService.SubmitRequestedFrame(frameIndex, data);
        }

        /// <summary>
        /// Only the first Stable status acts; FullyStable and the other values leave the scan
        /// running. Recognition stops before parsing so no further frames are processed, and scan
        /// types other than the three listed do nothing.
        /// </summary>
        public void OnFrameProcessed(TextCaptureServiceTextLine[] lines, StabilityStatus resultStatus, RecognitionServiceWarning p2)
        {
            if (!stableResultHasBeenReached && resultStatus == StabilityStatus.Stable)
            {
                StopRecognition();
                stableResultHasBeenReached = true;
                
                surfaceViewWithOverlay.SetFillBackground(true);

                switch (ViewModel.RtrType)
                {
                    case RTRType.Fuel:
                        FuelPricesDetected(lines);
                        break;
                    case RTRType.EU:
                        EuPricesDetected(lines);
                        break;
                    case RTRType.RU:
                        RuPricesDetected(lines);
                        break;
                }
            }
        }

        /// <summary>
        /// SDK callback that converts the Java stability enum and forwards to the overload above.
        /// </summary>
        public void OnFrameProcessed(TextCaptureServiceTextLine[] p0, RecognitionServiceResultStabilityStatus p1, RecognitionServiceWarning p2)
        {
            OnFrameProcessed(p0, Convert(p1), p2);
        }

        /// <summary>
        /// Maps by ordinal position. Example: ordinal 3 becomes Stable, and any ordinal above 5
        /// falls back to NotReady.
        /// </summary>
        StabilityStatus Convert(RecognitionServiceResultStabilityStatus p1)
            => p1.Ordinal() == 0 ? StabilityStatus.NotReady :
               p1.Ordinal() == 1 ? StabilityStatus.Unstable :
               p1.Ordinal() == 2 ? StabilityStatus.PostProcessing :
               p1.Ordinal() == 3 ? StabilityStatus.Stable :
               p1.Ordinal() == 4 ? StabilityStatus.FailedStable :
               p1.Ordinal() == 5 ? StabilityStatus.FullyStable :
               StabilityStatus.NotReady;

        private async void EuPricesDetected(TextCaptureServiceTextLine[] lines)
        {
            surfaceViewWithOverlay.SetLines(lines, StabilityStatus.FullyStable);

            // The frame image is written before the empty check, so an empty result still produces
            // a file.
            var lastData = _lastFrames.ToList().TakeLast(1).FirstOrDefault();
            var file = await DataToFile(lastData);

            if (lines.Count() == 0)
            {
                return;
            }
            else if (lines.Count() > 0)
            {
                // Uses the largest line, cut at its first space, keeping digits, commas and dots.
                // Example: "4.99 EUR" becomes "4.99". Parsing uses the current culture, so the
                // separator's meaning depends on it.
                var biggestField = GetBiggestField(lines);
                var number = ExtractDigits(new string(biggestField.Text.TakeWhile(c => c != ' ').ToArray()),true);

                if (float.TryParse(number, out float result))
                {
                    await ViewModel.SetPriceResult(result, file);
                }
            }
        }

        /// <summary>
        /// Russian layout: one line is read as whole digits only, while several lines join the
        /// largest line as the integer part with the top-most other line as the fraction.
        /// </summary>
        private async void RuPricesDetected(TextCaptureServiceTextLine[] lines)
        {
            surfaceViewWithOverlay.SetLines(lines, StabilityStatus.FullyStable);

            var lastData = _lastFrames.ToList().TakeLast(1).FirstOrDefault();
            var file = await DataToFile(lastData);

            if (lines.Count() == 0)
            {
                return;
            }
            else if (lines.Count() == 1)
            {
                var number = ExtractDigits(lines[0].Text);
                if (float.TryParse(number, out float result))
                {
                    await ViewModel.SetPriceResult(result, file);
                }
                else
                {
                    return;
                }
            }
            else if (lines.Count() > 1)
            {
                var biggestField = GetBiggestField(lines);
                // Except removes the largest line object, and the remaining line nearest the top
                // becomes the fraction.
                var lowest = GetMostTopField(lines.Except(new[] { biggestField }).ToArray());

                // Example: largest "45" and top line "90" give "45.90" where the culture separator
                // is a dot, parsed as 45.9.
                var number = $"{ExtractDigits(biggestField.Text)}{NumberFormatInfo.CurrentInfo.NumberDecimalSeparator}{ExtractDigits(lowest.Text)}";
                if (float.TryParse(number, out float result))
                {
                    await ViewModel.SetPriceResult(result, file);
                }
            }
        }

        /// <summary>
        /// Area comes from the bounding corners nearest to and farthest from the origin. Example:
        /// (10,20),(110,20),(110,60),(10,60) gives corners (10,20) and (110,60), so 100·40 = 4000.
        /// Null when there are no lines or every area is 0 or less.
        /// </summary>
        private TextCaptureServiceTextLine GetBiggestField(TextCaptureServiceTextLine[] lines)
        {
            TextCaptureServiceTextLine result = null;
            float biggestArea = 0;
            foreach (var line in lines)
            {
                var startPoint = GetMostTopLeftPoint(line.Quadrangle);
                var endPoint = GetMostBottomRightPoint(line.Quadrangle);

                var localBiggestArea = (endPoint.X - startPoint.X) * (endPoint.Y - startPoint.Y);
                if (localBiggestArea > biggestArea)
                {
                    result = line;
                    biggestArea = localBiggestArea;
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the line whose top-left corner has the smallest Y; null for an empty array.
        /// </summary>
        private TextCaptureServiceTextLine GetMostTopField(TextCaptureServiceTextLine[] lines)
        {
            TextCaptureServiceTextLine result = null;
            var highestPoint = float.MaxValue;
            foreach (var line in lines)
            {
                var startPoint = GetMostTopLeftPoint(line.Quadrangle);
                if (startPoint.Y < highestPoint)
                {
                    result = line;
                    highestPoint = startPoint.Y;
                }
            }
            return result;
        }

        /// <summary>
        /// Nearest point to the origin by squared distance; on ties the earlier point stays. The
        /// quadrangle must not be empty.
        /// </summary>
        private Android.Graphics.Point GetMostTopLeftPoint(IList<Android.Graphics.Point> quadrangle)
        {
            var most = quadrangle[0];
            foreach (var point in quadrangle)
            {
                if (point.X * point.X + point.Y * point.Y < most.X * most.X + most.Y * most.Y)
                {
                    most = point;
                }
            }
            return most;
        }

        /// <summary>
        /// Farthest point from the origin by squared distance, the counterpart used as the
        /// bottom-right corner.
        /// </summary>
        private Android.Graphics.Point GetMostBottomRightPoint(IList<Android.Graphics.Point> quadrangle)
        {
            var most = quadrangle[0];
            foreach (var point in quadrangle)
            {
                if (point.X * point.X + point.Y * point.Y > most.X * most.X + most.Y * most.Y)
                {
                    most = point;
                }
            }
            return most;
        }

        /// <summary>
        /// Example: "12,5 zł" gives "125", or "12,5" when separators are kept.
        /// </summary>
        private string ExtractDigits(string input, bool leaveSeperator = false)
        {
            if (leaveSeperator)
            {
                return new string(input.Where(c => char.IsDigit(c) || c == ',' || c == '.').ToArray());
            }
            return new string(input.Where(char.IsDigit).ToArray());
        }

        #region Handling Fuel
        /// <summary>
        /// Removes dots and keeps only three-digit results, read as hundredths. Example: "5.49"
        /// becomes "549" and then 5.49, while "12.345" becomes "12345" and is dropped. An empty
        /// line set still reports an empty list.
        /// </summary>
        private async void FuelPricesDetected(TextCaptureServiceTextLine[] lines)
        {
            var results = lines.Select(arg => arg.Text.Replace(".", "")).Where(s => s.Length == 3 && IsDigitsOnly(s)).ToArray();
            var numberFloats = results.Select(s => float.Parse(s) / 100f).ToArray();
            var resultList = numberFloats.ToList();

            await AcceptResult(resultList);
        }

        /// <summary>
        /// Turns every buffered frame into a JPEG and sends them, with the prices, for
        /// verification.
        /// </summary>
        private async Task PrepareAndSendFrames(List<float> results)
        {
            List<File> images = new List<File>();
            foreach (var data in _lastFrames.ToList())
            {
                images.Add(await DataToFile(data));
            }
            ViewModel.SendForVerification(images, results);
        }

        /// <summary>
        /// Reads the current preview size from the open camera to decode the NV21 bytes, so the
        /// camera must still be open. Saves a quality-90 JPEG under a temporary name that carries a
        /// new GUID, and that GUID is also the returned MobileId.
        /// </summary>
        private async Task<File> DataToFile(byte[] data)
        {
            var parameters = camera.GetParameters();
            var size = parameters.PreviewSize;
            var image = new YuvImage(data, Android.Graphics.ImageFormatType.Nv21, size.Width, size.Height, null);
            var cacheImage = new Java.IO.File(this.CacheDir, CacheSubdir);
            Directory.CreateDirectory(cacheImage.AbsolutePath);
            string mobileId = Guid.NewGuid().ToString();

            var filePath = Java.IO.File.CreateTempFile("fuel_prices_" + mobileId, ".jpg", cacheImage);

            // The temporary file is freshly created and empty, so appending writes the JPEG from
            // its start.
            using (var filecom = new FileStream(filePath.AbsolutePath, FileMode.Append))
            {
                image.CompressToJpeg(new Android.Graphics.Rect(0, 0, image.Width, image.Height), 90, filecom);
            }

            return new File()
            {
                FileName = filePath.Name,
                FileLocalPath = filePath.AbsolutePath,
                Type = FileType.FuelPriceImage,
                MobileId = mobileId
            };
        }

        /// <summary>
        /// Saves the newest frame and passes the prices and image to the view model. Any exception
        /// is written to the console and not rethrown.
        /// </summary>
        private async Task AcceptResult(List<float> results)
        {
            try
            {
                var lastData = _lastFrames.ToList().TakeLast(1).FirstOrDefault();
                var file = await DataToFile(lastData);
                await ViewModel.SetFuelResult(results, file);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Accepts only ASCII 0–9, unlike char.IsDigit, which also takes other Unicode digits; an
        /// empty string returns true.
        /// </summary>
        private bool IsDigitsOnly(string str)
        {
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }
        #endregion //Handling Fuel

        /// <summary>
        /// Called off the main thread, so the percentage goes to the label through the dispatcher.
        /// </summary>
        public bool OnProgress(int p0, RecognitionCoreAPIWarning p1)
        {
            Mvx.IoCProvider.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() => {
                _ocrLabel.Text = $"{p0}%";
            });
            return false;
        }

        public void OnTextOrientationDetected(int p0)
        {
        }
    }
}

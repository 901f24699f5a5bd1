using System.Linq;
using Android.Graphics;
using Android.Hardware.Camera2;
using Android.Hardware.Camera2.Params;
using Android.Media;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LorviNo.Droid.Activities.CustomCamera
{
    public partial class CustomCameraActivity
    {
        /// <summary>
        /// Takes the first camera that does not face the user and prepares its outputs: a JPEG
        /// reader at the camera's largest still size and the preview size that suits the view.
        /// Without such a camera nothing is prepared and opening the camera fails.
        /// </summary>
        private void SetupCameraOutputs(int width, int height)
        {
            foreach (var cameraId in _cameraManager.GetCameraIdList())
            {
                var characteristics = _cameraManager.GetCameraCharacteristics(cameraId);

                var facing = characteristics.Get(CameraCharacteristics.LensFacing);
                if (facing != null && (int) facing == (int) LensFacing.Front)
                {
                    continue;
                }

                var map = (StreamConfigurationMap) characteristics.Get(CameraCharacteristics.ScalerStreamConfigurationMap);
                if (map == null)
                {
                    continue;
                }

                // The picture is taken at the largest JPEG size the camera offers.
                var largest = map.GetOutputSizes((int) ImageFormatType.Jpeg)
                    .OrderByDescending(size => (long) size.Width * size.Height)
                    .FirstOrDefault();
                if (largest == null)
                {
                    continue;
                }

                _imageReader = ImageReader.NewInstance(largest.Width, largest.Height, ImageFormatType.Jpeg, 2);
                _imageReader.SetOnImageAvailableListener(this, _backgroundHandler);

                // When the display and the sensor are a quarter turn apart, the view's width lies
                // along the sensor's height.
                var sensorOrientation = characteristics.Get(CameraCharacteristics.SensorOrientation);
                _sensorOrientation = sensorOrientation == null ? 0 : (int) sensorOrientation;
                var displayRotation = WindowManager.DefaultDisplay.Rotation;
                var displayUpright = displayRotation == SurfaceOrientation.Rotation0 || displayRotation == SurfaceOrientation.Rotation180;
                var sensorUpright = _sensorOrientation == 0 || _sensorOrientation == 180;
                var swappedDimensions = displayUpright != sensorUpright;

                _previewSize = ChooseOptimalSize(map.GetOutputSizes(Java.Lang.Class.FromType(typeof(SurfaceTexture))),
                    swappedDimensions ? height : width, swappedDimensions ? width : height,
                    swappedDimensions ? MaxPreviewHeight : MaxPreviewWidth, swappedDimensions ? MaxPreviewWidth : MaxPreviewHeight,
                    largest);

                // The screen is held in portrait, so the preview is as tall as the sensor's frame
                // is wide.
                _cameraPreview.SetAspectRatio(_previewSize.Height, _previewSize.Width);

                var flashAvailable = characteristics.Get(CameraCharacteristics.FlashInfoAvailable);
                _flashSupported = flashAvailable != null && (bool) flashAvailable;

                _cameraId = cameraId;
                SetupMargins();
                return;
            }
        }

        /// <summary>
        /// The auto-exposure frame-rate range for the preview: of the camera's ranges the one that
        /// reaches the highest rate, and of those the one that starts lowest, so the exposure may
        /// lengthen in dim light. Null when the camera names none, which leaves the choice to it.
        /// </summary>
        private Range GetRange()
        {
            var characteristics = _cameraManager.GetCameraCharacteristics(_cameraId);
            var ranges = characteristics.Get(CameraCharacteristics.ControlAeAvailableTargetFpsRanges)?.ToArray<Range>();

            return ranges?.OrderByDescending(range => (int) range.Upper)
                .ThenBy(range => (int) range.Lower)
                .FirstOrDefault();
        }

        private partial class CameraCaptureCallback
        {
            /// <summary>
            /// Moves a picture through its states: waits for the focus to lock, runs the exposure
            /// metering sequence while the exposure has not settled, then takes the picture. A
            /// camera that reports no focus or exposure state counts as ready.
            /// </summary>
            private void Process(CaptureResult result)
            {
                switch (_activity._state)
                {
                    case CameraState.WaitingLock:
                    {
                        var afState = result.Get(CaptureResult.ControlAfState);
                        if (afState == null)
                        {
                            TakeStillPicture();
                        }
                        else if ((int) afState == (int) ControlAFState.FocusedLocked ||
                                 (int) afState == (int) ControlAFState.NotFocusedLocked)
                        {
                            var aeState = result.Get(CaptureResult.ControlAeState);
                            if (aeState == null || (int) aeState == (int) ControlAEState.Converged)
                            {
                                TakeStillPicture();
                            }
                            else
                            {
                                _activity.RunPrecaptureSequence();
                            }
                        }

                        break;
                    }
                    case CameraState.WaitingPrecapture:
                    {
                        var aeState = result.Get(CaptureResult.ControlAeState);
                        if (aeState == null || (int) aeState == (int) ControlAEState.Precapture ||
                            (int) aeState == (int) ControlAEState.FlashRequired)
                        {
                            _activity._state = CameraState.WaitingNonPrecapture;
                        }

                        break;
                    }
                    case CameraState.WaitingNonPrecapture:
                    {
                        var aeState = result.Get(CaptureResult.ControlAeState);
                        if (aeState == null || (int) aeState != (int) ControlAEState.Precapture)
                        {
                            TakeStillPicture();
                        }

                        break;
                    }
                }
            }

            private void TakeStillPicture()
            {
                _activity._state = CameraState.PictureTaken;
                _activity.CaptureStillPicture();
            }
        }

        private partial class SeekBarListener
        {
            /// <summary>
            /// The middle of the bar is no compensation; each step to either side moves the
            /// exposure by one step of the camera's compensation range.
            /// </summary>
            public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
            {
                if (!fromUser || _activity._previewRequestBuilder == null || _activity._captureSession == null)
                {
                    return;
                }

                _activity._previewRequestBuilder.Set(CaptureRequest.ControlAeExposureCompensation, progress - seekBar.Max / 2);
                _activity._captureSession.SetRepeatingRequest(_activity._previewRequestBuilder.Build(), _activity._captureCallback,
                    _activity._backgroundHandler);
            }
        }

        private partial class FocusTouchListner
        {
            /// <summary>
            /// Lifting the finger from the preview starts one tap-to-focus run (tagged "FOCUS_TAG");
            /// taps during a run are ignored.
            /// </summary>
            public bool OnTouch(View v, MotionEvent e)
            {
                if (e.Action != MotionEventActions.Up)
                {
                    return true;
                }

                if (_activity._manualFocus || _activity._previewRequestBuilder == null || _activity._captureSession == null)
                {
                    return true;
                }

                _activity._manualFocus = true;
                _activity._previewRequestBuilder.Set(CaptureRequest.ControlAfTrigger, (int)ControlAFTrigger.Start);
                _activity._previewRequestBuilder.SetTag("FOCUS_TAG");
                _activity._captureSession.Capture(_activity._previewRequestBuilder.Build(), _activity._captureCallback,
                    _activity._backgroundHandler);
                return true;
            }
        }
    }
}

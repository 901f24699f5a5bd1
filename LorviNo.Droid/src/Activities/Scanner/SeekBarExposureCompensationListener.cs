/*
 * Drives the camera's exposure compensation from a seek bar. Each progress change rereads the
 * camera parameters and writes back a value scaled between the camera's minimum and maximum
 * compensation. Touch start and stop do nothing.
 */
using Android.Widget;
using System;

namespace LorviNo.Droid.Activities.Scanner
{
    class SeekBarExposureCompensationListener : Java.Lang.Object, SeekBar.IOnSeekBarChangeListener
    {
        RTRActivity _ac;

        public SeekBarExposureCompensationListener(RTRActivity activity)
        {
            _ac = activity;
        }
        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            // With no open camera on the activity, changes are ignored.
            if (_ac.camera == null) return;

            // Progress is treated as a percentage, so 50 becomes 0.5.
            float step = ((float)progress) / 100;

            Android.Hardware.Camera.Parameters parameters = _ac.camera.GetParameters();
            int spaceLength = Math.Abs(parameters.MaxExposureCompensation - parameters.MinExposureCompensation);
            // For example, with min -12 and max 12 the span is 24, and progress 50 gives -12 +
            // (int)(24 * 0.5) = 0.
            parameters.ExposureCompensation = parameters.MinExposureCompensation + (int)(spaceLength * step);

            _ac.camera.SetParameters(parameters);
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
        }
    }
}

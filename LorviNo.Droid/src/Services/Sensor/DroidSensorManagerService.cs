/*
 * Computes a compass azimuth in degrees and a Left/Portrait/Right orientation from accelerometer
 * or gravity readings combined with the magnetic field. It works in bursts: a 7-second timer calls
 * Register, and each sensor event first unregisters all listeners. The event is then processed on
 * a thread pool thread, either stored directly or smoothed depending on CalculationMethod.
 * AzimuthChanged fires on each successful calculation, while OrientationChanged fires only when
 * the orientation value changes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Android.Content;
using Android.Hardware;
using Android.Runtime;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Base;
using LorviNo.Core.PlatformSpecific.Sensor;
using AContext = Android.Content.Context;

namespace LorviNo.Droid.Services.Sensor
{
    /// <summary>
    /// Tracks the device orientation and azimuth from the sensors.
    /// </summary>
    public class DroidSensorManagerService : Java.Lang.Object, ISensorManagerService, ISensorEventListener
    {
        /// <summary>
        /// Accelerometer or gravity x-axis values within ±6 (m/s²) count as Portrait (the device
        /// held upright); below -6 is Left and above 6 is Right.
        /// </summary>
        private const int OrientationToleranceValue = 6;

        /// <summary>
        /// The 3x3 rotation and inclination matrices, stored row by row in nine floats as
        /// GetRotationMatrix expects.
        /// </summary>
        private readonly float[] _inclinationMatrix;
        /// <summary>
        /// Azimuth, pitch and roll in radians, filled by GetOrientation.
        /// </summary>
        private readonly float[] _orientationAngles;
        private readonly float[] _rotationMatrix;
        private readonly SensorManager _sensorManager;
        /// <summary>
        /// Latest or smoothed acceleration vector: Calculate replaces the array, while
        /// SmoothCalculate updates it in place.
        /// </summary>
        private float[] _accelerometerValues;
        private float[] _magnetometerValues;

        private Orientation _orientation;
        private readonly Timer _timer;

        public DroidSensorManagerService(IMvxAndroidCurrentTopActivity currentTopActivity)
        {
            _sensorManager = currentTopActivity.Activity.GetSystemService(AContext.SensorService) as SensorManager;
            _accelerometerValues = new float[3];
            _magnetometerValues = new float[3];
            _rotationMatrix = new float[9];
            _inclinationMatrix = new float[9];
            _orientationAngles = new float[3];

            _timer = new Timer();
            _timer.Elapsed += _timer_Elapsed;
            // The timer runs from construction, so with the default AutoReset, Register is called
            // every 7000 ms.
            _timer.Interval = 7000;
            _timer.Enabled = true;
        }



        public Orientation Orientation
        {
            get => _orientation;
            private set
            {
                // Assigning the same value raises no event.
                if (_orientation == value)
                {
                    return;
                }

                _orientation = value;
                OrientationChanged?.Invoke(this, _orientation);
            }
        }

        public void OnAccuracyChanged(Android.Hardware.Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
        {
        }

        /// <summary>
        /// Calculates the azimuth.
        /// </summary>
        /// <param name="e">The sensorEvent.</param>
        public async void OnSensorChanged(SensorEvent e)
        {
            // Unregistering first means readings come in bursts started by the timer's Register
            // calls, not as a continuous stream.
            Unregister();

            // The calculation runs on a thread pool thread, so the change events below are raised
            // on that thread.
            await Task.Run(() =>
            {
                switch (CalculationMethod)
                {
                    case CalculationMethod.Default:
                        Calculate(e);
                        break;

                    case CalculationMethod.Smooth:
                        SmoothCalculate(e);
                        break;
                }

                // A rotation matrix needs an acceleration vector, so nothing is computed without a
                // gravity sensor or an accelerometer.
                if (HasGravitySensor || HasAccelerometer)
                {
                    UpdateOrientation();
                }
            });

            // re-enables the timer so the sensors get registered again
            _timer.Enabled = true;
        }

        public CalculationMethod CalculationMethod { get; set; }

        public event EventHandler<Orientation> OrientationChanged;

        public event EventHandler<float> AzimuthChanged;

        public float Azimuth { get; private set; }

        public bool HasGravitySensor { get; private set; }

        public bool HasAccelerometer { get; private set; }

        public bool HasMagnetometer { get; private set; }

        public void Register()
        {
            // RegisterListener returns false when the device has no sensor of that type, which
            // sets the Has* flags.
            HasAccelerometer = _sensorManager.RegisterListener(this,
                _sensorManager.GetDefaultSensor(SensorType.Accelerometer), SensorDelay.Normal);
            HasGravitySensor = _sensorManager.RegisterListener(this,
                _sensorManager.GetDefaultSensor(SensorType.Gravity), SensorDelay.Normal);
            HasMagnetometer = _sensorManager.RegisterListener(this,
                _sensorManager.GetDefaultSensor(SensorType.MagneticField), SensorDelay.Normal);

            // When gravity is available, it is the only source for _accelerometerValues.
            if (HasGravitySensor)
            {
                _sensorManager.UnregisterListener(this, _sensorManager.GetDefaultSensor(SensorType.Accelerometer));
            }

            if (HasMagnetometer)
            {
                return;
            }

            // Without a magnetometer, a fixed field vector (0, 0, -9.81) is used, so
            // GetRotationMatrix has a non-zero vector and the azimuth comes from that fixed
            // vector.
            _magnetometerValues[2] = -9.81f;
        }

        public void Unregister()
        {
            _sensorManager.UnregisterListener(this);
        }

        /// <summary>
        /// Detaches the timer handler and unregisters the listeners along with the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _timer.Elapsed -= _timer_Elapsed;

            Unregister();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Register();
        }

        private void SmoothCalculate(SensorEvent e)
        {
            switch (e.Sensor.Type)
            {
                case SensorType.Accelerometer:
                    // Exponential smoothing with factor 0.95: from 0, a reading of 9.8 gives 0.95
                    // * 0 + 0.05 * 9.8 = 0.49.
                    _accelerometerValues[0] = 0.95f * _accelerometerValues[0] + (1 - 0.95f) * e.Values[0];
                    _accelerometerValues[1] = 0.95f * _accelerometerValues[1] + (1 - 0.95f) * e.Values[1];
                    _accelerometerValues[2] = 0.95f * _accelerometerValues[2] + (1 - 0.95f) * e.Values[2];

                    break;
                case SensorType.Gravity:
                    // Gravity readings feed the same vector as the accelerometer.
                    _accelerometerValues[0] = 0.95f * _accelerometerValues[0] + (1 - 0.95f) * e.Values[0];
                    _accelerometerValues[1] = 0.95f * _accelerometerValues[1] + (1 - 0.95f) * e.Values[1];
                    _accelerometerValues[2] = 0.95f * _accelerometerValues[2] + (1 - 0.95f) * e.Values[2];

                    break;
                case SensorType.MagneticField:
                    _magnetometerValues[0] = 0.95f * _magnetometerValues[0] + (1 - 0.95f) * e.Values[0];
                    _magnetometerValues[1] = 0.95f * _magnetometerValues[1] + (1 - 0.95f) * e.Values[1];
                    _magnetometerValues[2] = 0.95f * _magnetometerValues[2] + (1 - 0.95f) * e.Values[2];
                    break;
            }
        }

        private void Calculate(SensorEvent e)
        {
            switch (e.Sensor.Type)
            {
                case SensorType.Accelerometer:
                    // ToArray stores a copy of the reading rather than the event's own array.
                    _accelerometerValues = e.Values.ToArray();
                    break;
                case SensorType.Gravity:
                    _accelerometerValues = e.Values.ToArray();
                    break;
                case SensorType.MagneticField:
                    _magnetometerValues = e.Values.ToArray();
                    break;
            }
        }

        private void UpdateOrientation()
        {
            var hasRotationMatrix = SensorManager.GetRotationMatrix(_rotationMatrix,
                _inclinationMatrix,
                _accelerometerValues,
                _magnetometerValues);

            // GetRotationMatrix returns false when the vectors give no usable matrix, for example
            // in free fall; then neither event is raised.
            if (!hasRotationMatrix)
            {
                return;
            }

            SensorManager.GetOrientation(_rotationMatrix, _orientationAngles);
            UpdateDeviceOrientation();

            Azimuth = _orientationAngles[0];
            // GetOrientation's azimuth lies in ±π; adding 360 and taking the remainder maps -90°
            // to 270° and keeps 45° at 45°.
            Azimuth = (float)(Java.Lang.Math.ToDegrees(Azimuth) + 360) % 360;

            AzimuthChanged?.Invoke(this, Azimuth);

        }

        private void UpdateDeviceOrientation()
        {
            // An x value of exactly ±6 matches no branch, so the orientation stays unchanged.
            if (_accelerometerValues[0] > -OrientationToleranceValue &&
                _accelerometerValues[0] < OrientationToleranceValue)
            {
                Orientation = Orientation.Portrait;
            }
            else if (_accelerometerValues[0] < -OrientationToleranceValue)
            {
                Orientation = Orientation.Left;
            }
            else if (_accelerometerValues[0] > OrientationToleranceValue)
            {
                Orientation = Orientation.Right;
            }
        }
    }
}

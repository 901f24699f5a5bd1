// Stand-in for the smaller parts of Mono.Android the app calls: Android.Resource and
// Android.Manifest constants, media (players and recorders that keep their state, the audio
// manager), the camera APIs (no camera: opening one fails as on a device without it), sensors
// (an accelerometer and a magnetic field sensor that report the readings the phone gives them),
// locations, telephony, the clipboard, the media store and settings, web views that keep the page
// they were asked to load, cursors and render scripts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android
{
    public static partial class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
            public const int Home = 16908332;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int Message = 16908299;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public static class Attribute
        {
            public const int StateChecked = 16842912;
            public const int StatePressed = 16842919;
            public const int StateEnabled = 16842910;
            public const int StateSelected = 16842913;
            public const int StateFocused = 16842908;
            public const int SelectableItemBackground = 16843534;
            public const int ActionBarSize = 16843499;
        }

        public static partial class Color
        {
            public const int Transparent = 17170445;
            public const int White = 17170443;
            public const int Black = 17170444;
        }

        public static class Drawable
        {
            public const int IcDialogAlert = 17301543;
        }

        public static class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
            public const int SlideInLeft = 17432578;
            public const int SlideOutRight = 17432579;
        }

        public static class String
        {
            public const int Ok = 17039370;
            public const int Cancel = 17039360;
        }
    }

    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessBackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string Internet = "android.permission.INTERNET";
            public const string Vibrate = "android.permission.VIBRATE";
            public const string ReadContacts = "android.permission.READ_CONTACTS";
        }
    }
}

namespace Android.Content
{
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }

        public bool HasPrimaryClip => PrimaryClip != null;
    }

    public class ClipData : Java.Lang.Object
    {
        private ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }

        public string Text { get; }

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
    }
}

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        int Count { get; }

        bool MoveToFirst();

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        int GetColumnIndexOrThrow(string columnName);

        string GetString(int columnIndex);

        long GetLong(int columnIndex);

        int GetInt(int columnIndex);

        void Close();
    }
}

namespace Android.Media
{
    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5,
    }

    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2,
    }

    public class AudioManager : Java.Lang.Object
    {
        public RingerMode RingerMode { get; set; } = RingerMode.Normal;

        /// <summary>
        /// Returns a fixed 5 for every stream, whatever was set; on Android this is the stream's
        /// current volume.
        /// </summary>
        public int GetStreamVolume(Stream streamType) => 5;

        /// <summary>
        /// A fixed 15 for every stream; on Android the maximum depends on the stream and the
        /// device.
        /// </summary>
        public int GetStreamMaxVolume(Stream streamType) => 15;
    }

    public class AudioAttributes : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder SetUsage(AudioUsageKind usage) => this;

            public Builder SetContentType(AudioContentType contentType) => this;

            public AudioAttributes Build() => new AudioAttributes();
        }
    }

    public enum AudioUsageKind
    {
        Media = 1,
        Notification = 5,
    }

    public enum AudioContentType
    {
        Music = 2,
        Movie = 3,
        Sonification = 4,
    }

    /// <summary>A media player: the source and playing state are kept; playback completes at once when asked.</summary>
    public partial class MediaPlayer : Java.Lang.Object
    {
        public string DataSource { get; private set; }

        public bool IsPlaying { get; private set; }

        public bool Looping { get; set; }

        public int CurrentPosition { get; private set; }

        /// <summary>
        /// Always 0 here, where Android gives the length of the prepared media in milliseconds.
        /// </summary>
        public int Duration => 0;

        public int VideoWidth => 0;

        public int VideoHeight => 0;

        public event EventHandler Prepared;

        public event EventHandler Completion;

        public event EventHandler<ErrorEventArgs> Error;

        public static MediaPlayer Create(Context context, int resid) => new MediaPlayer { DataSource = "res:" + resid };

        public static MediaPlayer Create(Context context, Android.Net.Uri uri) => new MediaPlayer { DataSource = uri?.ToString() };

        public void SetDataSource(string path) => DataSource = path;

        public void SetDataSource(Context context, Android.Net.Uri uri) => DataSource = uri?.ToString();

        public System.Threading.Tasks.Task SetDataSourceAsync(string path)
        {
            DataSource = path;
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void SetAudioStreamType(Stream streamtype)
        {
        }

        public void SetAudioAttributes(AudioAttributes attributes)
        {
        }

        public void SetSurface(Surface surface)
        {
        }

        public void SetDisplay(ISurfaceHolder sh)
        {
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
        }

        public void Prepare() => Prepared?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Raises Prepared before it returns, on the calling thread; on Android PrepareAsync
        /// returns at once and Prepared comes later.
        /// </summary>
        public void PrepareAsync() => Prepare();

        public void Start() => IsPlaying = true;

        public void Pause() => IsPlaying = false;

        public void Stop() => IsPlaying = false;

        public void SeekTo(int msec) => CurrentPosition = msec;

        public void Reset()
        {
            IsPlaying = false;
            DataSource = null;
        }

        public void Release() => IsPlaying = false;

        public interface IOnPreparedListener : IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }

        public interface IOnCompletionListener : IJavaObject
        {
            void OnCompletion(MediaPlayer mp);
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra)
            {
                Handled = handled;
                What = what;
                Extra = extra;
            }

            public bool Handled { get; set; }

            public MediaError What { get; }

            public int Extra { get; }
        }
    }

    public enum MediaError
    {
        Unknown = 1,
        ServerDied = 100,
    }

    public enum AudioSource
    {
        Default = 0,
        Mic = 1,
        Camcorder = 5,
    }

    public enum VideoSource
    {
        Default = 0,
        Camera = 1,
        Surface = 2,
    }

    public enum OutputFormat
    {
        Default = 0,
        ThreeGpp = 1,
        Mpeg4 = 2,
        AacAdts = 6,
    }

    public enum AudioEncoder
    {
        Default = 0,
        AmrNb = 1,
        Aac = 3,
    }

    public enum VideoEncoder
    {
        Default = 0,
        H264 = 2,
    }

    /// <summary>A media recorder: it writes an empty file where it was told to record.</summary>
    public class MediaRecorder : Java.Lang.Object
    {
        private string _outputFile;

        public void SetAudioSource(AudioSource audioSource)
        {
        }

        public void SetVideoSource(VideoSource videoSource)
        {
        }

        public void SetOutputFormat(OutputFormat outputFormat)
        {
        }

        public void SetAudioEncoder(AudioEncoder audioEncoder)
        {
        }

        public void SetVideoEncoder(VideoEncoder videoEncoder)
        {
        }

        public void SetVideoSize(int width, int height)
        {
        }

        public void SetVideoFrameRate(int rate)
        {
        }

        public void SetVideoEncodingBitRate(int bitRate)
        {
        }

        public void SetOrientationHint(int degrees)
        {
        }

        public void SetMaxDuration(int maxDurationMs)
        {
        }

        public void SetOutputFile(string path) => _outputFile = path;

        public Surface Surface { get; } = new Surface();

        public void Prepare()
        {
        }

        public void Start()
        {
            if (_outputFile != null)
            {
                // Only an empty file is written, because the source, format and encoder setters
                // above ignore their arguments; on Android Start begins writing the recording.
                System.IO.File.WriteAllBytes(_outputFile, new byte[0]);
            }
        }

        public void Stop()
        {
        }

        public void Reset()
        {
        }

        public void Release()
        {
        }
    }

    public class MediaScannerConnection : Java.Lang.Object
    {
        public static void ScanFile(Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
        }

        public interface IOnScanCompletedListener : IJavaObject
        {
            void OnScanCompleted(string path, Android.Net.Uri uri);
        }
    }

    public class ThumbnailUtils : Java.Lang.Object
    {
        public static Bitmap CreateVideoThumbnail(string filePath, ThumbnailKind kind) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);

        public static Bitmap ExtractThumbnail(Bitmap source, int width, int height) => Bitmap.CreateScaledBitmap(source, width, height, false);
    }

    public enum ThumbnailKind
    {
        MiniKind = 1,
        FullScreenKind = 2,
        MicroKind = 3,
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();

        /// <summary>
        /// The file is not read, so GetAttribute only sees values given to SetAttribute; on Android
        /// the tags come from the image's Exif data.
        /// </summary>
        public ExifInterface(string filename)
        {
        }

        public ExifInterface(System.IO.Stream stream)
        {
        }

        public int GetAttributeInt(string tag, int defaultValue) => int.TryParse(GetAttribute(tag), out var value) ? value : defaultValue;

        public string GetAttribute(string tag) => _attributes.TryGetValue(tag, out var value) ? value : null;

        public void SetAttribute(string tag, string value) => _attributes[tag] = value;

        public void SaveAttributes()
        {
        }
    }

    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        Rotate90 = 6,
        Rotate180 = 3,
        Rotate270 = 8,
    }

    public class Image : Java.Lang.Object
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public Plane[] GetPlanes() => new Plane[0];

        public void Close()
        {
        }

        public class Plane : Java.Lang.Object
        {
            public Java.Nio.ByteBuffer Buffer { get; } = Java.Nio.ByteBuffer.Allocate(0);
        }
    }

    public class ImageReader : Java.Lang.Object
    {
        private ImageReader()
        {
        }

        public static ImageReader NewInstance(int width, int height, ImageFormatType format, int maxImages) => new ImageReader();

        public Surface Surface { get; } = new Surface();

        public void SetOnImageAvailableListener(IOnImageAvailableListener listener, Android.OS.Handler handler)
        {
        }

        /// <summary>
        /// Always null, and the listener is never called; on Android this gives a frame once the
        /// camera has sent one.
        /// </summary>
        public Image AcquireLatestImage() => null;

        public Image AcquireNextImage() => null;

        public void Close()
        {
        }

        public interface IOnImageAvailableListener : IJavaObject
        {
            void OnImageAvailable(ImageReader reader);
        }
    }

    public class RingtoneManager : Java.Lang.Object
    {
        /// <summary>
        /// Gives the same notification sound URI for every type; on Android each type has its own
        /// default URI.
        /// </summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
    }

    public enum RingtoneType
    {
        Ringtone = 1,
        Notification = 2,
        Alarm = 4,
    }
}

namespace Android.Hardware
{
    /// <summary>The old camera API: the host has no camera, so opening one fails as on a device without it.</summary>
    public partial class Camera : Java.Lang.Object
    {
        public static int NumberOfCameras => 0;

        /// <summary>
        /// Throws here, while on Android Open() returns null on a device without a back-facing
        /// camera and only Open(int) throws when it can't connect.
        /// </summary>
        public static Camera Open() => throw new Java.Lang.RuntimeException("Fail to connect to camera service");

        public static Camera Open(int cameraId) => Open();

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo) => throw new Java.Lang.RuntimeException("Unknown camera ID");

        public Parameters GetParameters() => new Parameters();

        public void SetParameters(Parameters parameters)
        {
        }

        public void SetPreviewDisplay(ISurfaceHolder holder)
        {
        }

        public void SetPreviewTexture(SurfaceTexture surfaceTexture)
        {
        }

        public void SetDisplayOrientation(int degrees)
        {
        }

        public void SetPreviewCallback(IPreviewCallback cb)
        {
        }

        public void SetPreviewCallbackWithBuffer(IPreviewCallback cb)
        {
        }

        public void AddCallbackBuffer(byte[] callbackBuffer)
        {
        }

        public void StartPreview()
        {
        }

        public void StopPreview()
        {
        }

        /// <summary>
        /// Reports success at once, on the calling thread; on Android the callback comes later,
        /// after the lens has tried to focus.
        /// </summary>
        public void AutoFocus(IAutoFocusCallback cb) => cb?.OnAutoFocus(true, this);

        public void CancelAutoFocus()
        {
        }

        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
        }

        public void Release()
        {
        }

        public void Lock()
        {
        }

        public void Unlock()
        {
        }

        public class CameraInfo : Java.Lang.Object
        {
            public const int CameraFacingBack = 0;
            public const int CameraFacingFront = 1;

            public CameraFacing Facing { get; set; }

            public int Orientation { get; set; }
        }

        public partial class Parameters : Java.Lang.Object
        {
            public const string FocusModeAuto = "auto";
            public const string FocusModeContinuousPicture = "continuous-picture";
            public const string FocusModeContinuousVideo = "continuous-video";
            public const string FlashModeOff = "off";
            public const string FlashModeTorch = "torch";
            public const string FlashModeAuto = "auto";

            public IList<Size> SupportedPreviewSizes { get; } = new List<Size>();

            public IList<Size> SupportedPictureSizes { get; } = new List<Size>();

            public IList<string> SupportedFocusModes { get; } = new List<string>();

            public IList<string> SupportedFlashModes { get; } = new List<string>();

            public string FocusMode { get; set; }

            public string FlashMode { get; set; }

            public Size PreviewSize { get; private set; }

            public ImageFormatType PreviewFormat { get; set; } = ImageFormatType.Nv21;

            public void SetPreviewSize(int width, int height) => PreviewSize = new Size(width, height);

            public void SetPictureSize(int width, int height)
            {
            }

            public void SetRotation(int rotation)
            {
            }
        }

        public class Size : Java.Lang.Object
        {
            public Size(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public interface IPreviewCallback : IJavaObject
        {
            void OnPreviewFrame(byte[] data, Camera camera);
        }

        public interface IAutoFocusCallback : IJavaObject
        {
            void OnAutoFocus(bool success, Camera camera);
        }

        public interface IShutterCallback : IJavaObject
        {
            void OnShutter();
        }

        public interface IPictureCallback : IJavaObject
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }
    }

    public enum CameraFacing
    {
        Back = 0,
        Front = 1,
    }

    public enum SensorType
    {
        Accelerometer = 1,
        MagneticField = 2,
        Orientation = 3,
        Gyroscope = 4,
        Gravity = 9,
        RotationVector = 11,
    }

    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3,
    }

    public enum SensorStatus
    {
        Unreliable = 0,
        AccuracyLow = 1,
        AccuracyMedium = 2,
        AccuracyHigh = 3,
    }

    public class Sensor : Java.Lang.Object
    {
        public SensorType Type { get; set; }
    }

    public class SensorEvent : Java.Lang.Object
    {
        public Sensor Sensor { get; set; }

        public IList<float> Values { get; set; } = new List<float>();

        public long Timestamp { get; set; }
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);

        void OnSensorChanged(SensorEvent e);
    }

    /// <summary>
    /// The host's sensors: an accelerometer and a magnetic field sensor, no others. A reading that
    /// the phone gives one of them (Deliver) reaches, on the main looper, the listeners registered
    /// for it then; while none is, the latest reading waits and reaches the next one to register.
    /// </summary>
    public class SensorManager : Java.Lang.Object
    {
        public const float GravityEarth = 9.80665f;

        private readonly Dictionary<SensorType, Sensor> _sensors = new Dictionary<SensorType, Sensor>
        {
            [SensorType.Accelerometer] = new Sensor { Type = SensorType.Accelerometer },
            [SensorType.MagneticField] = new Sensor { Type = SensorType.MagneticField },
        };
        private readonly List<(ISensorEventListener Listener, Sensor Sensor)> _listeners = new List<(ISensorEventListener, Sensor)>();
        private readonly Dictionary<Sensor, float[]> _waiting = new Dictionary<Sensor, float[]>();

        public Sensor GetDefaultSensor(SensorType type) => _sensors.TryGetValue(type, out var sensor) ? sensor : null;

        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            if (sensor == null)
            {
                return false;
            }
            lock (_listeners)
            {
                if (!_listeners.Contains((listener, sensor)))
                {
                    _listeners.Add((listener, sensor));
                }
            }
            Report(sensor);
            return true;
        }

        public void UnregisterListener(ISensorEventListener listener)
        {
            lock (_listeners)
            {
                _listeners.RemoveAll(l => l.Listener == listener);
            }
        }

        public void UnregisterListener(ISensorEventListener listener, Sensor sensor)
        {
            lock (_listeners)
            {
                _listeners.Remove((listener, sensor));
            }
        }

        /// <summary>A reading of the sensor of that type, in the device's axes (x right, y up the
        /// screen, z out of it).</summary>
        public void Deliver(SensorType type, params float[] values)
        {
            lock (_listeners)
            {
                _waiting[_sensors[type]] = values;
            }
            Report(_sensors[type]);
        }

        private void Report(Sensor sensor) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
        {
            ISensorEventListener[] listeners;
            float[] values;
            lock (_listeners)
            {
                listeners = _listeners.FindAll(l => l.Sensor == sensor).ConvertAll(l => l.Listener).ToArray();
                if (listeners.Length == 0 || !_waiting.Remove(sensor, out values))
                {
                    return;
                }
            }
            foreach (var listener in listeners)
            {
                listener.OnSensorChanged(new SensorEvent { Sensor = sensor, Values = new List<float>(values) });
            }
        });

        /// <summary>
        /// The rotation matrix (3x3, by rows) from the device's axes to the world's (x east, y
        /// north, z up), from gravity and the geomagnetic field in the device's axes: its rows are
        /// east (field x gravity), north (gravity x east) and up. False, leaving it as it was, when
        /// the device is in free fall (gravity under a tenth of Earth's) or the field gives no
        /// east. The inclination matrix is not computed.
        /// </summary>
        public static bool GetRotationMatrix(float[] r, float[] i, float[] gravity, float[] geomagnetic)
        {
            var a = gravity;
            var e = geomagnetic;
            var h = new[] { e[1] * a[2] - e[2] * a[1], e[2] * a[0] - e[0] * a[2], e[0] * a[1] - e[1] * a[0] };
            var normA = (float)Math.Sqrt(a[0] * a[0] + a[1] * a[1] + a[2] * a[2]);
            var normH = (float)Math.Sqrt(h[0] * h[0] + h[1] * h[1] + h[2] * h[2]);
            if (normA < 0.1f * GravityEarth || normH < 0.1f)
            {
                return false;
            }
            var up = new[] { a[0] / normA, a[1] / normA, a[2] / normA };
            var east = new[] { h[0] / normH, h[1] / normH, h[2] / normH };
            var north = new[] { up[1] * east[2] - up[2] * east[1], up[2] * east[0] - up[0] * east[2], up[0] * east[1] - up[1] * east[0] };
            // Only nine values are written, in 3x3 row order, even into a 16-element array;
            // Android fills such an array as a 4x4 matrix.
            east.CopyTo(r, 0);
            north.CopyTo(r, 3);
            up.CopyTo(r, 6);
            return true;
        }

        /// <summary>Azimuth (the device's y axis from north, towards east), pitch and roll, in
        /// radians, from a rotation matrix.</summary>
        public static float[] GetOrientation(float[] r, float[] values)
        {
            values[0] = (float)Math.Atan2(r[1], r[4]);
            values[1] = (float)Math.Asin(-r[7]);
            values[2] = (float)Math.Atan2(-r[6], r[8]);
            return values;
        }

        /// <summary>
        /// An empty body, so r keeps its old values; on Android it is filled from the rotation
        /// vector.
        /// </summary>
        public static void GetRotationMatrixFromVector(float[] r, float[] rotationVector)
        {
        }
    }
}

namespace Android.Hardware.Camera2
{
    /// <summary>The camera2 API: the host has no camera.</summary>
    public class CameraManager : Java.Lang.Object
    {
        public string[] GetCameraIdList() => new string[0];

        public CameraCharacteristics GetCameraCharacteristics(string cameraId) => throw new CameraAccessException("No camera " + cameraId);

        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Android.OS.Handler handler) => throw new CameraAccessException("No camera " + cameraId);
    }

    public class CameraAccessException : Java.Lang.Exception
    {
        public CameraAccessException(string message)
            : base(message)
        {
        }
    }

    public partial class CameraCharacteristics : Java.Lang.Object
    {
        public Java.Lang.Object Get(Key key) => null;

        public class Key : Java.Lang.Object
        {
        }

        public static Key LensFacing { get; } = new Key();

        public static Key ScalerStreamConfigurationMap { get; } = new Key();

        public static Key SensorOrientation { get; } = new Key();

        public static Key FlashInfoAvailable { get; } = new Key();
    }

    public enum LensFacing
    {
        Front = 0,
        Back = 1,
        External = 2,
    }

    public enum CameraTemplate
    {
        Preview = 1,
        StillCapture = 2,
        Record = 3,
    }

    public abstract class CameraDevice : Java.Lang.Object
    {
        public abstract string Id { get; }

        public abstract CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType);

        public abstract void CreateCaptureSession(IList<Android.Views.Surface> outputs, CameraCaptureSession.StateCallback callback, Android.OS.Handler handler);

        public abstract void Close();

        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnOpened(CameraDevice camera);

            public abstract void OnDisconnected(CameraDevice camera);

            public abstract void OnError(CameraDevice camera, CameraError error);

            public virtual void OnClosed(CameraDevice camera)
            {
            }
        }
    }

    public enum CameraError
    {
        CameraInUse = 1,
        MaxCamerasInUse = 2,
        CameraDisabled = 3,
        CameraDevice = 4,
        CameraService = 5,
    }

    public abstract partial class CameraCaptureSession : Java.Lang.Object
    {
        public abstract int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Android.OS.Handler handler);

        public abstract int Capture(CaptureRequest request, CaptureCallback listener, Android.OS.Handler handler);

        public abstract void StopRepeating();

        public abstract void Close();

        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnConfigured(CameraCaptureSession session);

            public abstract void OnConfigureFailed(CameraCaptureSession session);
        }

        public abstract class CaptureCallback : Java.Lang.Object
        {
            public virtual void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
            {
            }

            public virtual void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult)
            {
            }

            public virtual void OnCaptureFailed(CameraCaptureSession session, CaptureRequest request, CaptureFailure failure)
            {
            }
        }
    }

    public partial class CaptureRequest : Java.Lang.Object
    {
        public static Key ControlAfMode { get; } = new Key();

        public static Key ControlAeMode { get; } = new Key();

        public static Key ControlAfTrigger { get; } = new Key();

        public static Key FlashMode { get; } = new Key();

        public static Key JpegOrientation { get; } = new Key();

        public class Key : Java.Lang.Object
        {
        }

        public partial class Builder : Java.Lang.Object
        {
            public void AddTarget(Android.Views.Surface outputTarget)
            {
            }

            public void Set(Key key, Java.Lang.Object value)
            {
            }

            public CaptureRequest Build() => new CaptureRequest { Tag = _tag };
        }
    }

    public class CaptureResult : Java.Lang.Object
    {
        public Java.Lang.Object Get(Key key) => null;

        public static Key ControlAfState { get; } = new Key();

        public static Key ControlAeState { get; } = new Key();

        public class Key : Java.Lang.Object
        {
        }
    }

    public class TotalCaptureResult : CaptureResult
    {
    }

    public partial class CaptureFailure : Java.Lang.Object
    {
    }
}

namespace Android.Hardware.Camera2.Params
{
    public class StreamConfigurationMap : Java.Lang.Object
    {
        public Android.Util.Size[] GetOutputSizes(Java.Lang.Class klass) => new Android.Util.Size[0];

        public Android.Util.Size[] GetOutputSizes(int format) => new Android.Util.Size[0];
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public float Accuracy { get; set; }

        public float Bearing { get; set; }

        public float Speed { get; set; }

        public long Time { get; set; }

        /// <summary>
        /// True even when Accuracy was never set; on Android it is true only for a location that
        /// has an accuracy.
        /// </summary>
        public bool HasAccuracy => true;

        public float DistanceTo(Location dest)
        {
            var results = new float[1];
            DistanceBetween(Latitude, Longitude, dest.Latitude, dest.Longitude, results);
            return results[0];
        }

        /// <summary>
        /// Great-circle distance on a sphere of radius 6371 km, written only to results[0]; Android
        /// measures on the WGS84 ellipsoid and also writes the bearings when results is longer.
        /// Example: 0°,0° to 0°,1° gives about 111195 m.
        /// </summary>
        public static void DistanceBetween(double startLatitude, double startLongitude, double endLatitude, double endLongitude, float[] results)
        {
            const double radius = 6371000;
            var dLat = (endLatitude - startLatitude) * Math.PI / 180;
            var dLon = (endLongitude - startLongitude) * Math.PI / 180;
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(startLatitude * Math.PI / 180) * Math.Cos(endLatitude * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            results[0] = (float)(radius * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }
    }

    /// <summary>The location service: the position comes from the host's settings (LastKnown).</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        public static Location LastKnown { get; set; }

        /// <summary>
        /// True for any provider, and GetProviders ignores enabledOnly; on Android these follow the
        /// device's location settings.
        /// </summary>
        public bool IsProviderEnabled(string provider) => true;

        public Location GetLastKnownLocation(string provider) => LastKnown;

        public IList<string> GetProviders(bool enabledOnly) => new List<string> { GpsProvider, NetworkProvider };
    }

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);

        void OnProviderDisabled(string provider);

        void OnProviderEnabled(string provider);

        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2,
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public string NetworkOperatorName => "Host";

        public string SimCountryIso => "pl";

        public string NetworkCountryIso => "pl";

        public string Line1Number => null;

        public string DeviceId => "000000000000000";
    }

    public static class PhoneNumberUtils
    {
        /// <summary>
        /// Returns the number unchanged; Android formats it for the country.
        /// </summary>
        public static string FormatNumber(string number, string defaultCountryIso) => number;
    }
}

namespace Android.Provider
{
    public static partial class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";
        public const string ExtraVideoQuality = "android.intent.extra.videoQuality";
        public const string ExtraDurationLimit = "android.intent.extra.durationLimit";

        public static partial class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");

                /// <summary>
                /// Decodes the URI's path as a file; on Android the image is read through the
                /// content resolver.
                /// </summary>
                public static Android.Graphics.Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url) => Android.Graphics.BitmapFactory.DecodeFile(url.Path);

                public static string InsertImage(ContentResolver cr, string imagePath, string name, string description) => imagePath;
            }

            public static partial class ImageColumns
            {
                public const string Data = "_data";
                public const string DisplayName = "_display_name";
                public const string DateTaken = "datetaken";
                public const string Orientation = "orientation";
                public const string Id = "_id";
            }
        }

        public static class Video
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/video/media");
            }
        }

        public static class MediaColumns
        {
            public const string Data = "_data";
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
        }
    }

    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS";
        public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
        public const string ExtraAppPackage = "android.provider.extra.APP_PACKAGE";

        public static class Secure
        {
            public const string AndroidId = "android_id";
            public const string LocationMode = "location_mode";

            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "host0000android0" : null;

            /// <summary>
            /// A fixed 3 for any name; on Android it is the stored value, and a missing setting
            /// throws.
            /// </summary>
            public static int GetInt(ContentResolver resolver, string name) => 3;
        }

        public static class System
        {
            public static string GetString(ContentResolver resolver, string name) => null;
        }

        public static class Global
        {
            public static int GetInt(ContentResolver resolver, string name, int def) => def;
        }
    }
}

namespace Android.Webkit
{
    public partial class WebView : Android.Widget.FrameLayout
    {
        private WebViewClient _client;

        public WebView(Context context)
            : base(context)
        {
        }

        public WebView(Context context, Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>The page it was last asked to load.</summary>
        public string Url { get; private set; }

        public string LoadedData { get; private set; }

        public WebSettings Settings { get; } = new WebSettings();

        public WebChromeClient WebChromeClient { get; private set; }

        /// <summary>
        /// Always false and GoBack does nothing, because no history is kept.
        /// </summary>
        public bool CanGoBack() => false;

        public void GoBack()
        {
        }

        public void SetWebViewClient(WebViewClient client) => _client = client;

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void LoadUrl(string url)
        {
            Url = url;
            if (_client == null || !_client.ShouldOverrideUrlLoading(this, url))
            {
                // Both callbacks run before LoadUrl returns; on Android they come later, as the
                // page loads.
                _client?.OnPageStarted(this, url, null);
                _client?.OnPageFinished(this, url);
            }
        }

        /// <summary>
        /// Only keeps the data: Url is not changed and the client is not called, unlike Android,
        /// which loads the content and reports its progress.
        /// </summary>
        public void LoadData(string data, string mimeType, string encoding) => LoadedData = data;

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => LoadedData = data;

        /// <summary>
        /// The callback is never called; on Android it gets the script's result.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
        }

        public void AddJavascriptInterface(Java.Lang.Object obj, string name)
        {
        }

        public void ClearCache(bool includeDiskFiles)
        {
        }

        public void Reload() => LoadUrl(Url);

        public void StopLoading()
        {
        }

        public void Destroy()
        {
        }
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool LoadWithOverviewMode { get; set; }

        public bool UseWideViewPort { get; set; }

        public bool BuiltInZoomControls { get; set; }

        public bool DisplayZoomControls { get; set; }

        public bool AllowFileAccess { get; set; }

        public bool MediaPlaybackRequiresUserGesture { get; set; }

        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 11; Host)";

        public CacheModes CacheMode { get; set; }

        public MixedContentHandling MixedContentMode { get; set; }

        public void SetAppCacheEnabled(bool flag)
        {
        }

        public void SetSupportZoom(bool support)
        {
        }
    }

    public enum CacheModes
    {
        Default = -1,
        NoCache = 2,
        CacheElseNetwork = 1,
    }

    public enum MixedContentHandling
    {
        AlwaysAllow = 0,
        NeverAllow = 1,
        CompatibilityMode = 2,
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    public class WebResourceError : Java.Lang.Object
    {
    }

    public partial class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public abstract class FileChooserParams : Java.Lang.Object
        {
            public abstract Intent CreateIntent();
        }
    }

    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public void SetAcceptCookie(bool accept)
        {
        }

        public void RemoveAllCookies(IValueCallback callback)
        {
        }

        public void Flush()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }
}

namespace Android.Renderscripts
{
    /// <summary>Render scripts: a blur leaves the image as it is (nothing is drawn).</summary>
    public class RenderScript : Java.Lang.Object
    {
        public static RenderScript Create(Context context) => new RenderScript();

        public void Destroy()
        {
        }
    }

    public class Element : Java.Lang.Object
    {
        public static Element U8_4(RenderScript rs) => new Element();
    }

    public partial class Allocation : Java.Lang.Object
    {
        private Bitmap _bitmap;

        public static Allocation CreateFromBitmap(RenderScript rs, Bitmap b) => new Allocation { _bitmap = b };

        public static Allocation CreateTyped(RenderScript rs, Type type) => new Allocation();

        public Type Type { get; } = new Type();

        /// <summary>
        /// Copies the source bitmap's pixels as they are, and ScriptIntrinsicBlur.ForEach does
        /// nothing, so the output is the unblurred input; on Android the output holds the blurred
        /// image.
        /// </summary>
        public void CopyTo(Bitmap b)
        {
            if (_bitmap != null && b != null && _bitmap != b)
            {
                var pixels = new int[_bitmap.Width * _bitmap.Height];
                _bitmap.GetPixels(pixels, 0, _bitmap.Width, 0, 0, _bitmap.Width, _bitmap.Height);
                b.SetPixels(pixels, 0, _bitmap.Width, 0, 0, Math.Min(_bitmap.Width, b.Width), Math.Min(_bitmap.Height, b.Height));
            }
        }

        public void Destroy()
        {
        }
    }

    public class Type : Java.Lang.Object
    {
    }

    public class ScriptIntrinsicBlur : Java.Lang.Object
    {
        public static ScriptIntrinsicBlur Create(RenderScript rs, Element e) => new ScriptIntrinsicBlur();

        public void SetRadius(float radius)
        {
        }

        public void SetInput(Allocation ain)
        {
        }

        public void ForEach(Allocation aout)
        {
        }

        public void Destroy()
        {
        }
    }
}

namespace Android.Service.VoiceInteraction
{
    public class VoiceInteractionService : Android.App.Service
    {
        public override Android.App.IBinder OnBind(Intent intent) => null;
    }
}

namespace Android.Widget.Inline
{
    public sealed class InlinePresentationSpec : Java.Lang.Object
    {
    }
}

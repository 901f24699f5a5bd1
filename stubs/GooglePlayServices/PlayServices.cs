// Stand-in for Play Services' common, location and vision parts and for Firebase messaging: the
// services are available; location settings are satisfied; the barcode detector has no camera
// frames to read (detections come only from the host); Firebase hands a token and messages to
// the app's messaging service when the host delivers them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
        public const int ServiceVersionUpdateRequired = 2;
        public const int ServiceDisabled = 3;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>
        /// Every context gets Success here, whereas Play Services checks the installed services and
        /// can answer ServiceMissing, ServiceVersionUpdateRequired or ServiceDisabled.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        /// <summary>
        /// Every code counts as not resolvable here, whereas Play Services treats codes such as
        /// ServiceMissing and ServiceDisabled as resolvable by the user.
        /// </summary>
        public bool IsUserResolvableError(int errorCode) => false;

        /// <summary>
        /// Any nonzero code reads SERVICE_MISSING here, so 3 gives SERVICE_MISSING rather than the
        /// SERVICE_DISABLED that Play Services returns.
        /// </summary>
        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
    }
}

namespace Android.Gms.Common.Apis
{
    public class ApiException : Java.Lang.Exception
    {
        public ApiException(Statuses status)
            : base(status.StatusMessage)
        {
            Status = status;
        }

        public Statuses Status { get; }

        public int StatusCode => Status.StatusCode;
    }

    public class ResolvableApiException : ApiException
    {
        public ResolvableApiException(Statuses status)
            : base(status)
        {
        }

        /// <summary>
        /// Nothing is started and no result reaches the activity, whereas Play Services launches
        /// the resolution, which reports back under the request code.
        /// </summary>
        public void StartResolutionForResult(Android.App.Activity activity, int requestCode)
        {
        }
    }

    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode, string message)
        {
            StatusCode = statusCode;
            StatusMessage = message;
        }

        public int StatusCode { get; }

        public string StatusMessage { get; }
    }

    public static class CommonStatusCodes
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
    }
}

namespace Android.Gms.Location
{
    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;
        public const int PriorityLowPower = 104;

        public int Priority { get; private set; } = PriorityBalancedPowerAccuracy;

        /// <summary>
        /// The interval starts at 0 here, whereas a request from Play Services' create starts at
        /// one hour.
        /// </summary>
        public long Interval { get; private set; }

        public static LocationRequest Create() => new LocationRequest();

        public LocationRequest SetPriority(int priority)
        {
            Priority = priority;
            return this;
        }

        public LocationRequest SetInterval(long millis)
        {
            Interval = millis;
            return this;
        }

        /// <summary>
        /// The fastest interval is dropped and kept nowhere.
        /// </summary>
        public LocationRequest SetFastestInterval(long millis) => this;
    }

    public class LocationSettingsRequest : Java.Lang.Object
    {
        public IList<LocationRequest> Requests { get; } = new List<LocationRequest>();

        public class Builder : Java.Lang.Object
        {
            private readonly LocationSettingsRequest _request = new LocationSettingsRequest();

            public Builder AddLocationRequest(LocationRequest request)
            {
                _request.Requests.Add(request);
                return this;
            }

            public Builder SetAlwaysShow(bool show) => this;

            public LocationSettingsRequest Build() => _request;
        }
    }

    public class LocationSettingsResponse : Java.Lang.Object
    {
    }

    /// <summary>The settings client: the host's location settings are always satisfied.</summary>
    public class SettingsClient : Java.Lang.Object
    {
        /// <summary>
        /// Every check succeeds, whatever the request, so no ResolvableApiException arises here,
        /// unlike Play Services when location is switched off.
        /// </summary>
        public Task<LocationSettingsResponse> CheckLocationSettingsAsync(LocationSettingsRequest request) => Task.FromResult(new LocationSettingsResponse());
    }

    public static class LocationServices
    {
        public static SettingsClient GetSettingsClient(Context context) => new SettingsClient();

        public static SettingsClient GetSettingsClient(Android.App.Activity activity) => new SettingsClient();
    }
}

namespace Android.Gms.Vision
{
    public class Frame : Java.Lang.Object
    {
    }

    public abstract class Detector : Java.Lang.Object
    {
        private IProcessor _processor;

        public virtual bool IsOperational => true;

        public void SetProcessor(IProcessor processor) => _processor = processor;

        /// <summary>Hands detected items to the processor, as the camera's frames would.</summary>
        public void Deliver(SparseArray items) => _processor?.ReceiveDetections(new Detections(items));

        public virtual void Release() => _processor?.Release();

        public interface IProcessor : IJavaObject
        {
            void ReceiveDetections(Detections detections);

            void Release();
        }

        public class Detections : Java.Lang.Object
        {
            public Detections(SparseArray items)
            {
                DetectedItems = items;
            }

            public SparseArray DetectedItems { get; }

            public bool DetectorIsOperational() => true;
        }
    }

    /// <summary>
    /// The camera source: the host's camera is the launcher, which shows the started source's
    /// detector the codes it is given (Running), as the camera's frames would.
    /// </summary>
    public class CameraSource : Java.Lang.Object
    {
        private CameraSource()
        {
        }

        public static CameraSource Running { get; private set; }

        public Detector Detector { get; private set; }

        public Android.Gms.Common.Images.Size PreviewSize { get; private set; }

        /// <summary>
        /// No camera is opened and the surface holder is ignored; the source only becomes Running,
        /// whereas Play Services opens the camera and feeds its frames to the detector.
        /// </summary>
        public CameraSource Start(Android.Views.ISurfaceHolder surfaceHolder)
        {
            Running = this;
            return this;
        }

        public void Stop()
        {
            if (Running == this)
            {
                Running = null;
            }
        }

        public void Release()
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly CameraSource _source = new CameraSource();

            public Builder(Context context, Detector detector)
            {
                _source.Detector = detector;
            }

            public Builder SetRequestedPreviewSize(int width, int height)
            {
                _source.PreviewSize = new Android.Gms.Common.Images.Size(width, height);
                return this;
            }

            /// <summary>
            /// Autofocus, facing and frame rate are accepted and dropped.
            /// </summary>
            public Builder SetAutoFocusEnabled(bool autoFocusEnabled) => this;

            public Builder SetFacing(int facing) => this;

            public Builder SetRequestedFps(float fps) => this;

            public CameraSource Build() => _source;
        }
    }
}

namespace Android.Gms.Common.Images
{
    public class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}

namespace Android.Gms.Vision.Barcodes
{
    [Flags]
    public enum BarcodeFormat
    {
        AllFormats = 0,
        Code128 = 1,
        Code39 = 2,
        Code93 = 4,
        Codabar = 8,
        DataMatrix = 16,
        Ean13 = 32,
        Ean8 = 64,
        Itf = 128,
        QrCode = 256,
        UpcA = 512,
        UpcE = 1024,
        Pdf417 = 2048,
        Aztec = 4096,
    }

    public class Barcode : Java.Lang.Object
    {
        public Barcode(string rawValue, BarcodeFormat format)
        {
            RawValue = rawValue;
            // The display value is always the raw value here, whereas Play Services can give a
            // differently formatted display value.
            DisplayValue = rawValue;
            Format = format;
        }

        public string RawValue { get; }

        public string DisplayValue { get; }

        public BarcodeFormat Format { get; }
    }

    public class BarcodeDetector : Detector
    {
        private BarcodeDetector(BarcodeFormat formats)
        {
            Formats = formats;
        }

        public BarcodeFormat Formats { get; }

        public class Builder : Java.Lang.Object
        {
            private BarcodeFormat _formats;

            public Builder(Context context)
            {
            }

            public Builder SetBarcodeFormats(BarcodeFormat formats)
            {
                _formats = formats;
                return this;
            }

            public BarcodeDetector Build() => new BarcodeDetector(_formats);
        }
    }
}

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp Instance { get; private set; }

        public static FirebaseApp InitializeApp(Context context) => Instance ??= new FirebaseApp();
    }
}

namespace Firebase.Messaging
{
    /// <summary>The app's messaging service: the host delivers tokens and messages to it.</summary>
    public class FirebaseMessagingService : Android.App.Service
    {
        public override Android.App.IBinder OnBind(Intent intent) => null;

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public virtual void OnNewToken(string token)
        {
        }

        public virtual void OnDeletedMessages()
        {
        }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        private readonly Notification _notification;

        public RemoteMessage(IDictionary<string, string> data, string title, string body)
        {
            Data = data ?? new Dictionary<string, string>();
            _notification = title == null && body == null ? null : new Notification(title, body);
        }

        public IDictionary<string, string> Data { get; }

        public string From { get; set; }

        public string MessageId { get; set; }

        public Notification GetNotification() => _notification;

        public class Notification : Java.Lang.Object
        {
            public Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }

            public string Body { get; }
        }
    }

    public class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public bool AutoInitEnabled { get; set; } = true;
    }
}

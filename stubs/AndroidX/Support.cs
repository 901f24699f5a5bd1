// Stand-in for the Android Support Library names the app still uses (Android.Support.V4.App,
// Android.Support.V4.Content, Android.Support.V7.Widget): the same classes as their AndroidX
// successors, which they derive from or forward to.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayoutManager : AndroidX.RecyclerView.Widget.LinearLayoutManager
    {
        public LinearLayoutManager(Context context) : base(context) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { }
    }

    public class LinearSnapHelper : AndroidX.RecyclerView.Widget.LinearSnapHelper
    {
    }

    public class AppCompatButton : AndroidX.AppCompat.Widget.AppCompatButton
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Support.V4.App
{
    public class Fragment : AndroidX.Fragment.App.Fragment
    {
    }

    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => AndroidX.Core.App.ActivityCompat.RequestPermissions(activity, permissions, requestCode);

        /// <summary>
        /// The library's ActivityCompat answers false below API 23; this stub calls the Activity
        /// method, which exists only from API 23 on.
        /// </summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);
    }

    public static class NotificationCompat
    {
        public const int PriorityDefault = AndroidX.Core.App.NotificationCompat.PriorityDefault;
        public const int PriorityHigh = AndroidX.Core.App.NotificationCompat.PriorityHigh;
        public const int PriorityMax = AndroidX.Core.App.NotificationCompat.PriorityMax;
        public const int DefaultAll = AndroidX.Core.App.NotificationCompat.DefaultAll;

        public class Builder : AndroidX.Core.App.NotificationCompat.Builder
        {
            public Builder(Context context) : base(context) { }
            public Builder(Context context, string channelId) : base(context, channelId) { }
        }

        public class BigTextStyle : AndroidX.Core.App.NotificationCompat.BigTextStyle
        {
        }
    }

    public class NotificationManagerCompat
    {
        public static AndroidX.Core.App.NotificationManagerCompat From(Context context) => AndroidX.Core.App.NotificationManagerCompat.From(context);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => AndroidX.Core.Content.ContextCompat.GetColor(context, id);

        public static Drawable GetDrawable(Context context, int id) => AndroidX.Core.Content.ContextCompat.GetDrawable(context, id);

        public static ColorStateList GetColorStateList(Context context, int id) => AndroidX.Core.Content.ContextCompat.GetColorStateList(context, id);

        /// <summary>
        /// The library's ContextCompat checks the permission for this process and its user on every
        /// API level; this stub calls Context.CheckSelfPermission, which exists only from API 23
        /// on.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }
}

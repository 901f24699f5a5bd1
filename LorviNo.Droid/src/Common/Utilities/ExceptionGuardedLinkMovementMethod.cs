/*
 * Link movement method for text views. When a finger lifts over a link whose URL contains http,
 * the URL opens in the browser; every other touch goes to the base class. A missing-activity error
 * becomes an error message published to the sidebar. One shared instance is created on first use.
 */
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using Xamarin.Essentials;

namespace LorviNo.Droid.Common.Utilities
{
    public class ExceptionGuardedLinkMovementMethod : LinkMovementMethod
    {
        private static ExceptionGuardedLinkMovementMethod _instance;

        public static ExceptionGuardedLinkMovementMethod Instance
        {
            get { return _instance ?? (_instance = new ExceptionGuardedLinkMovementMethod()); }
        }

        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            try
            {
                // Every lift is consumed and reported as handled, even with no link under it, so
                // the base class never sees a lift.
                return (e.Action == MotionEventActions.Up) ? GetAndOpenLink(widget, buffer, e) : base.OnTouchEvent(widget, buffer, e);
            }
            catch (ActivityNotFoundException exception)
            {
                ShowSidebarMvxMessage.Publish(this, message: exception.Message, type: SidebarType.Error);
                return true;
            }
        }

        private bool GetAndOpenLink(TextView widget, ISpannable buffer, MotionEvent e)
        {
            var x = (int)e.GetX();
            var y = (int)e.GetY();

            // Touch coordinates become text-layout coordinates: padding is removed and scroll is
            // added. A tap at x 50 with 16 px left padding and 10 px horizontal scroll maps to x
            // 44.
            x -= widget.TotalPaddingLeft;
            y -= widget.TotalPaddingTop;

            x += widget.ScrollX;
            y += widget.ScrollY;


            var layout = widget.Layout;
            var line = layout.GetLineForVertical(y);
            var off = layout.GetOffsetForHorizontal(line, x);

            var link = buffer.GetSpans(off, off, Java.Lang.Class.FromType(typeof(URLSpan)));
            if (link.Length != 0)
            {
                // Only the first URL span at the touched character offset is used, and only URLs
                // containing "http" are opened.
                var url = (link[0] as URLSpan).URL;
                if (url.Contains("https") || url.Contains("http"))
                {
                    // Right double quotation marks are removed from the URL, and the browser call
                    // is started without being awaited.
                    url = url.Replace("”", string.Empty);
                    Browser.OpenAsync(url);
                }
            }

            return true;
        }
    }
}

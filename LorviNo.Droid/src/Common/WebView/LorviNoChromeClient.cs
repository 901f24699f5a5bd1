/*
 * A WebChromeClient that shows a web page's fullscreen view inside a frame of the current top
 * activity. The constructor finds that frame; OnShowCustomView adds the view there, hides _content
 * and requests landscape. OnHideCustomView undoes these steps and requests portrait, using
 * customView to carry the shown view from one call to the other.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using LorviNo.Core.Messenging.Messages.Base;
using Orientation = LorviNo.Core.Models.Base.Orientation;

namespace LorviNo.Droid.Common.WebView
{
    internal class LorviNoChromeClient : Android.Webkit.WebChromeClient
    {
        private readonly FrameLayout.LayoutParams matchParentLayout = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        private readonly ViewGroup _content;
        /// <summary>
        /// Stays null if the top activity has no frame_layout_nonfull_screen.
        /// </summary>
        private ViewGroup _parent;
        /// <summary>
        /// Set by OnShowCustomView and cleared by OnHideCustomView.
        /// </summary>
        private View customView;

        public LorviNoChromeClient(ViewGroup content)
        {
            _content = content;
            var topActivity = MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>();
            var view = topActivity.Activity.FindViewById<ViewGroup>(Resource.Id.frame_layout_nonfull_screen);
            if (view != null)
            {
                _parent = view;
            }
        }

        public override void OnShowCustomView(View view, ICustomViewCallback callback)
        {
            customView = view;
            view.LayoutParameters = matchParentLayout;
            _parent.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            // Moves the view to the end of the child list, so it is drawn above its siblings.
            _parent.BringChildToFront(view);
            view.SetBackgroundColor(Android.Graphics.Color.Black);
            // Gone, unlike Invisible, also frees the layout space the content used.
            _content.Visibility = ViewStates.Gone;
            // Tells subscribers on the shared messenger to switch to landscape while the
            // fullscreen view shows.
            Core.Services.ServicesLocation.Messenger.Publish(new OrientationChangeRequestMessage(this, Orientation.Landscape));
        }

        public override void OnHideCustomView()
        {
            _content.Visibility = ViewStates.Visible;
            _parent.RemoveView(customView);
            customView = null;
            Core.Services.ServicesLocation.Messenger.Publish(new OrientationChangeRequestMessage(this, Orientation.Portrait));
        }
    }
}

using Android.Views;
using Android.Webkit;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Extras;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Common.WebView;

namespace LorviNo.Droid.Fragments
{
    /// <summary>
    /// The page of a step's link, opened over the main screen; its full-screen videos play in the
    /// main screen's frame through LorviNoChromeClient, as in the task info list.
    /// </summary>
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.fragment_navigation_frame_layout,
        addToBackStack: true)]
    public class WebViewFragment : BaseMvxFragment<WebViewViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_web_view;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            var webView = inflatedView.FindViewById<WebView>(Resource.Id.webView);
            webView.SetWebChromeClient(new LorviNoChromeClient(webView));
            webView.Settings.JavaScriptEnabled = true;
            webView.LoadUrl(ViewModel.Url);
        }
    }
}

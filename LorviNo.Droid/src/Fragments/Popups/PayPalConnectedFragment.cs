/*
 * Shows the connected-account popup in the main content and, about one second after the view is
 * inflated, replays its Lottie animation from the start at 0.9 speed.
 */
using System;
using System.Threading.Tasks;
using Android.Views;
using Com.Airbnb.Lottie;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Popups;

namespace LorviNo.Droid.Fragments.Popups
{
	[MvxFragmentPresentation(
		typeof(MainViewModel),
		Resource.Id.main_content,
		true)]
	public class PayPalConnectedFragment : BaseMvxFragment<PayPalConnectedViewModel, DurationPresentationData>, IPersistentFragment
	{
		private const int PopupDelay = 1000;

		protected override int LayoutId => Resource.Layout.fragment_popup_paypal_connected;

		/// <summary>
		/// Being async void, its caller resumes at the first await, and any exception thrown after
		/// the delay is never returned to that caller.
		/// </summary>
		protected override async void OnCreateViewInflated(View inflatedView)
		{
			base.OnCreateViewInflated(inflatedView);

			var animationView = inflatedView.FindViewById<LottieAnimationView>(Resource.Id.lottie_animation);

			await Task.Delay(PopupDelay);

			animationView.Progress = 0;
			animationView.Speed = .9f;
			animationView.PlayAnimation();
		}
	}
}

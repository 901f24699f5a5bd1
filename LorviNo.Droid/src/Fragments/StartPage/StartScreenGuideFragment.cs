/*
 * Base for start-screen guide pages that pause and resume a Lottie animation as the view model's
 * AnimationState changes, when ShouldChangeAnimationState allows it.
 */
using Android.Views;
using Com.Airbnb.Lottie;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Login.StartScreenTabs;

namespace LorviNo.Droid.Fragments.StartPage
{
	public abstract class StartScreenGuideFragment<TViewModel> : BaseMvxFragment<TViewModel, string>, IGuideAnimationHandler, IAnimationHandler
		where TViewModel : StartScrenGuideViewModel, IAnimationHandler
	{
		private LottieAnimationView _lottieAnimation;

		private bool _animationState;

		protected override void OnCreateViewInflated(View inflatedView)
		{
			base.OnCreateViewInflated(inflatedView);
			
			// Found before the binding is applied, since applying may push the current state
			// straight into the setter, which uses this view.
			_lottieAnimation = inflatedView.FindViewById<LottieAnimationView>(Resource.Id.lottie_animation);

			this.CreateBindingSet<StartScreenGuideFragment<TViewModel>, TViewModel>()
				.Bind(this)
				.For(p => p.AnimationState)
				.To(vm => vm.AnimationState)
				.Apply();
		}

		public bool AnimationState
		{
			get => _animationState;
			set
			{
				_animationState = value;
				OnAnimationStateChanged();
			}
		}

		private void OnAnimationStateChanged()
		{
			// ShouldChangeAnimationState defaults to false, so state changes are stored but
			// ignored until it is set.
			if (!ShouldChangeAnimationState)
				return;

			// Resume continues from the current frame rather than restarting, and each call is
			// skipped when the animation is already in the wanted state.
			if (_animationState && !_lottieAnimation.IsAnimating)
			{
				_lottieAnimation.ResumeAnimation();
			}
			else if (!_animationState && _lottieAnimation.IsAnimating)
			{
				_lottieAnimation.PauseAnimation();
			}
		}

		public virtual bool ShouldChangeAnimationState { get; set; }
	}
}

/*
 * Base fragment that inflates a data-bound layout, injects its views, and ties the view model's
 * lifecycle and message observers to the fragment's. OnViewModelSet loads the view model and then
 * completes a one-shot task. OnResume waits for that task, so Resumed and restarting the observers
 * never run before the view model exists. OnPause stops the observers and OnDestroy disposes the
 * view model. Back presses and detaching both publish a FragmentPoppedMessage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Fragments
{
    public abstract class BaseMvxFragment<TViewModel, TInitParams>
        : MvxFragment<TViewModel>
            , IBackPressedCommand
            where TViewModel : BaseApplicationMvxViewModel<TInitParams>
            where TInitParams : class
    {
        public BaseMvxFragment()
        {
        }

        public BaseMvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

		protected MvxMessageObserversController MessageObservers { get; private set; }
		protected virtual bool ShouldLoadFragment => true;
		protected abstract int LayoutId { get; }
        /// <summary>
        /// Completed only by OnViewModelSet; because SetResult throws on a task that is already
        /// completed, that method must run at most once per instance.
        /// </summary>
        private readonly TaskCompletionSource<bool> _viewModelSet = new TaskCompletionSource<bool>();

        public virtual Task<bool> OnBackPressed()
        {
            ServicesLocation.Messenger.Publish(new FragmentPoppedMessage(this));
            
            // Returns true once closing has been requested.
            ViewModel.CloseCommand.Execute();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Sealed so that subclasses extend view creation through OnCreateViewInflated rather than
        /// by overriding this method.
        /// </summary>
        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

			var ignore = this.BindingInflate(LayoutId, container, false);
            Cheeseknife.Inject(this, ignore);

            OnCreateViewInflated(ignore);
			// Built after OnCreateViewInflated, so observers supplied by subclasses can use views
			// that are already injected.
			MessageObservers = new MvxMessageObserversController(ServicesLocation.Messenger).AddObservers(GetMessageObservers());
			MessageObservers.StartObserving();

			return ignore;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            var vm = ViewModel;

            // Subclasses can override ShouldLoadFragment to skip Load; the task below still
            // completes either way.
            if (vm != null && ShouldLoadFragment)
            {
                vm.Load();
            }

            _viewModelSet.SetResult(true);
        }

        public override void OnPause()
        {
            base.OnPause();

            ViewModel?.Paused();
            MessageObservers?.StopObserving();
            ViewModel?.UtilitiesService?.HideKeyboard();
        }

        /// <summary>
        /// The await means base.OnResume is deferred until the view model has been set.
        /// </summary>
        public override async void OnResume()
        {
            await EnsureViewModelSet();
            
			base.OnResume();
           
            ViewModel?.Resumed();
			MessageObservers?.StartObserving();
        }

		public override void OnDestroy()
		{
			base.OnDestroy();

			ViewModel?.Dispose();
		}

        public override void OnDetach()
        {
            base.OnDetach();

            ServicesLocation.Messenger.Publish(new FragmentPoppedMessage(this));
        }

		/// <summary>
		/// Yields no observers by default.
		/// </summary>
		protected virtual IEnumerable<IMvxMessageObserver> GetMessageObservers()
		{
			yield break;
		}

        protected virtual void OnCreateViewInflated(View inflatedView)
        {
        }

        protected async Task<bool> EnsureViewModelSet()
        {
            return await _viewModelSet.Task;
        }
    }
}

using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.DroidX;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Droid.Common.Extensions;
using LorviNo.Droid.Common.Imaging;
using LorviNo.Droid.Messenging.Messages;

namespace LorviNo.Droid.Activities.Base
{
    /// <summary>
    /// Common screen base: inflates LayoutId with its bindings, injects the views, keeps the
    /// screen's message observers running while it is resumed, runs the back press commands in
    /// order and shows the blur overlay behind popups.
    /// </summary>
    public abstract class BaseApplicationMvxActivity<TViewModel, TInitParams> : MvxAppCompatActivity<TViewModel>
        where TViewModel : BaseApplicationMvxViewModel<TInitParams>
        where TInitParams : class
    {
        private FrameLayout _loadingLayout;
        private ProgressBar _loadingProgressBar;
        private TextView _loadingTextView;

        protected BaseApplicationMvxActivity()
        {
        }

        protected BaseApplicationMvxActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public abstract int LayoutId { get; }

        /// <summary>
        /// The view group that the blur overlay and the loading layout are added to; the content
        /// frame by default.
        /// </summary>
        public virtual int LayoutRootId => global::Android.Resource.Id.Content;

        public virtual bool ToolbarVisible => true;

        protected MvxMessageObserversController MessageObservers { get; private set; }

        /// <summary>
        /// Back handlers of the fragments shown in this screen.
        /// </summary>
        protected IList<IBackPressedCommand> FragmentsBackPressedCommands { get; } = new List<IBackPressedCommand>();

        protected BlurringImageView BlurringView { get; private set; }

        /// <summary>
        /// Whether the blur overlay has been added to the layout root.
        /// </summary>
        protected bool IsBlurInitialized { get; set; }

        public bool IsBlurVisible => IsBlurInitialized && BlurringView?.Visibility == ViewStates.Visible;

        /// <summary>
        /// An overlay over the layout root shown during long operations; built on first use.
        /// </summary>
        protected FrameLayout LoadingLayout
        {
            get
            {
                EnsureLoadingLayout();
                return _loadingLayout;
            }
        }

        protected ProgressBar LoadingProgressBar
        {
            get
            {
                EnsureLoadingLayout();
                return _loadingProgressBar;
            }
        }

        protected TextView LoadingTextView
        {
            get
            {
                EnsureLoadingLayout();
                return _loadingTextView;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            OnCreateView(bundle);

            // Built once the views are injected, so observers may use them; started in OnResume
            // and stopped in OnPause.
            MessageObservers = new MvxMessageObserversController(ServicesLocation.Messenger).AddObservers(GetMessageObservers());
        }

        /// <summary>
        /// Runs once the layout is set with its bindings: injects the [InjectView] fields and
        /// prepares the blur overlay and the keyboard messages; subclasses build their views after
        /// calling it.
        /// </summary>
        protected virtual void OnCreateView(Bundle bundle)
        {
            Cheeseknife.Inject(this);

            if (!ToolbarVisible)
            {
                SupportActionBar?.Hide();
            }

            BlurringView = new BlurringImageView(this)
            {
                Visibility = ViewStates.Gone
            };

            this.SetKeyboardVisibilityListener(() => PublishKeyboardState(true), () => PublishKeyboardState(false));
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel?.Load();
        }

        protected override void OnResume()
        {
            base.OnResume();

            ViewModel?.Resumed();
            MessageObservers?.StartObserving();
        }

        protected override void OnPause()
        {
            BasePause();

            ViewModel?.Paused();
            MessageObservers?.StopObserving();
        }

        /// <summary>
        /// The platform pause alone: the view model stays resumed and the observers keep running.
        /// </summary>
        protected void BasePause()
        {
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            MessageObservers?.Dispose();
        }

        /// <summary>
        /// The blur and long operation observers; subclasses add theirs before or after these.
        /// </summary>
        protected virtual IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            yield return new InvokeActionMessageObserver<ShowBlurRequestedMessage>(message => ShowBlur());
            yield return new InvokeActionMessageObserver<HideBlurMvxMessage>(message => OnHideBlurRequested());
            yield return new InvokeActionMessageObserver<Core.Messenging.Messages.Base.ToastMvxMessage>(message =>
                Toast.MakeText(this, message.Content, message.Duration == Core.Messenging.Messages.Base.ToastDuration.Short ? ToastLength.Short : ToastLength.Long).Show());
        }

        /// <summary>
        /// Tried in order on back; none by default, so back falls to the platform.
        /// </summary>
        protected virtual IEnumerable<IBackPressedCommand> GetBackPressedCommands()
        {
            yield break;
        }

        public override async void OnBackPressed()
        {
            foreach (var command in GetBackPressedCommands())
            {
                if (await command.OnBackPressed())
                {
                    return;
                }
            }

            BaseBack();
        }

        /// <summary>
        /// The platform back: pops the fragment back stack or finishes the screen.
        /// </summary>
        public void BaseBack()
        {
            base.OnBackPressed();
        }

        /// <summary>
        /// Shows the blur overlay above the layout root; subclasses fill it before calling this.
        /// </summary>
        public virtual void ShowBlur()
        {
            if (BlurringView == null)
            {
                return;
            }

            if (!IsBlurInitialized)
            {
                LayoutRoot?.AddView(BlurringView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
                IsBlurInitialized = true;
            }

            BlurringView.Visibility = ViewStates.Visible;
            BlurringView.BringToFront();
        }

        public void OnHideBlurRequested()
        {
            if (BlurringView != null)
            {
                BlurringView.Visibility = ViewStates.Gone;
            }
        }

        private ViewGroup LayoutRoot => FindViewById(LayoutRootId) as ViewGroup ?? FindViewById(global::Android.Resource.Id.Content) as ViewGroup;

        private void EnsureLoadingLayout()
        {
            if (_loadingLayout != null)
            {
                return;
            }

            _loadingLayout = new FrameLayout(this)
            {
                Visibility = ViewStates.Gone
            };
            _loadingProgressBar = new ProgressBar(this);
            _loadingTextView = new TextView(this);
            _loadingLayout.AddView(_loadingProgressBar);
            _loadingLayout.AddView(_loadingTextView);
            LayoutRoot?.AddView(_loadingLayout, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        private void PublishKeyboardState(bool visible)
        {
            var content = FindViewById(global::Android.Resource.Id.Content);
            var height = visible && content != null ? Math.Max(0, content.RootView.Height - content.Height) : 0;
            ServicesLocation.Messenger.Publish(new DroidKeyboardStateChanged(this, visible, height));
        }
    }
}

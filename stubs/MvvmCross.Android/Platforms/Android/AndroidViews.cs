// Stand-in for MvvmCross's Android views (IMvxView, IMvxAndroidView, MvxActivity,
// MvxActivity<TViewModel>, IMvxAndroidCurrentTopActivity, IMvxAndroidActivityLifetimeListener,
// MvxActivityEventArgs): an activity with a binding context whose view model comes from the
// navigation request the presenter put in its Intent (the view model the navigation service
// built), or is loaded for its type when it is started directly; SetContentView(layoutId)
// inflates the layout with its MvxBind bindings; the lifecycle is passed on to the view model.
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Views
{
    public interface IMvxView : IMvxDataConsumer
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxView<TViewModel> : IMvxView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        /// <summary>
        /// The activity on top (the one the user sees), or null before the first one starts.
        /// </summary>
        Activity Activity { get; }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
    }

    public class MvxActivityEventArgs : EventArgs
    {
        public MvxActivityEventArgs(Activity activity)
        {
            Activity = activity;
        }

        public Activity Activity { get; }
    }

    public interface IMvxAndroidActivityLifetimeListener
    {
        /// <summary>
        /// Raised when an activity is created or comes to the top.
        /// </summary>
        event EventHandler<MvxActivityEventArgs> ActivityChanged;
    }

    /// <summary>
    /// Tracks the top activity through the application's activity lifecycle callbacks; the host's
    /// activity stack answers when no callback has been seen yet.
    /// </summary>
    public class MvxAndroidLifetimeMonitor : Java.Lang.Object, Application.IActivityLifecycleCallbacks, IMvxAndroidCurrentTopActivity, IMvxAndroidActivityLifetimeListener
    {
        private WeakReference<Activity> _current;

        public event EventHandler<MvxActivityEventArgs> ActivityChanged;

        public Activity Activity
        {
            get
            {
                var top = AndroidHost.CurrentActivity;
                if (top != null)
                {
                    return top;
                }

                return _current != null && _current.TryGetTarget(out var activity) && !activity.IsDestroyed ? activity : null;
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            SetCurrent(activity);
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            SetCurrent(activity);
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        internal void SetCurrent(Activity activity)
        {
            _current = new WeakReference<Activity>(activity);
            ActivityChanged?.Invoke(this, new MvxActivityEventArgs(activity));
        }
    }

    public abstract class MvxActivity : AndroidX.AppCompat.App.AppCompatActivity, IMvxAndroidView
    {
        protected MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        public IMvxAndroidBindingContext BindingContext { get; set; }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext
        {
            get => BindingContext;
            set => BindingContext = (IMvxAndroidBindingContext)value;
        }

        public object DataContext
        {
            get => BindingContext?.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        /// <summary>
        /// Inflates the layout with its bindings and shows it.
        /// </summary>
        public override void SetContentView(int layoutResID)
        {
            var view = this.BindingInflate(layoutResID, null);
            SetContentView(view);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (ViewModel == null)
            {
                var viewModel = MvxAndroidViewModelRequests.ViewModelFor(this, Intent?.Extras);
                if (viewModel != null)
                {
                    ViewModel = viewModel;
                }
            }

            ViewModel?.ViewCreated();
        }

        /// <summary>
        /// The content is set by now, so fragments waiting for this activity as their host are
        /// shown.
        /// </summary>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            if (Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<MvvmCross.Presenters.IMvxViewPresenter>(out var presenter)
                && presenter is MvvmCross.Platforms.Android.Presenters.MvxAndroidViewPresenter androidPresenter)
            {
                androidPresenter.OnActivityCreated(this);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            var viewModel = ViewModel;
            base.OnDestroy();
            viewModel?.ViewDestroy(IsFinishing);
            BindingContext?.ClearAllBindings();
        }
    }

    public abstract class MvxActivity<TViewModel> : MvxActivity, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        protected MvxActivity()
        {
        }

        protected MvxActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}

namespace MvvmCross.DroidX
{
    /// <summary>
    /// The AppCompat activity base; MvxActivity already derives from AppCompatActivity.
    /// </summary>
    public abstract class MvxAppCompatActivity : MvxActivity
    {
        protected MvxAppCompatActivity()
        {
        }

        protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public abstract class MvxAppCompatActivity<TViewModel> : MvxActivity<TViewModel> where TViewModel : class, IMvxViewModel
    {
        protected MvxAppCompatActivity()
        {
        }

        protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

/*
 * Base class for converters that need an Activity to read resources. It hands the first available
 * activity to ActivityInitialized once, either at construction or on the next activity change.
 */
using Android.App;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;

namespace LorviNo.Droid.Converters
{
    public abstract class MvxAndroidValueConverter<TFrom, TTo> : MvxValueConverter<TFrom, TTo>
    {
        private IMvxAndroidActivityLifetimeListener lifetimeListener;

        protected MvxAndroidValueConverter()
        {
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            // ActivityInitialized runs inside this base constructor, before any derived
            // constructor body, so at that point subclasses can rely only on their field
            // initializers.
            if (activity != null)
            {
                ActivityInitialized(activity);
            }
            else
            {
                // With no top activity yet, the converter waits for the lifetime listener, and
                // Convert sees default field values until then.
                lifetimeListener = Mvx.IoCProvider.Resolve<IMvxAndroidActivityLifetimeListener>();
                lifetimeListener.ActivityChanged += LifetimeListener_ActivityChanged;
            }
        }

        protected abstract void ActivityInitialized(Activity activity);

        private void LifetimeListener_ActivityChanged(object sender, MvxActivityEventArgs e)
        {
            if (e.Activity != null)
            {
                // Unsubscribes before initializing so later activity changes do not run
                // ActivityInitialized again; events with a null activity are ignored and keep the
                // subscription.
                lifetimeListener.ActivityChanged -= LifetimeListener_ActivityChanged;
                ActivityInitialized(e.Activity);
            }
        }
    }
}

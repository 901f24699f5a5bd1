using Android.App;
using Android.OS;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;
using LorviNo.Core.Configuration.Providers;

namespace LorviNo.Droid.Activities.Base
{
    /// <summary>
    /// The launcher screen: runs the app's Setup once (found as the app's MvxAndroidSetup) and
    /// hands on to the app start, which opens the first screen.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, Theme = "@style/StartScreenTheme")]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            var appStart = Mvx.IoCProvider.Resolve<IMvxAppStart>();
            if (appStart.IsStarted)
            {
                // A restart of the running app (after log-out): the app start runs once, so the
                // first screen is picked again here.
                _ = new StartApplication().Start(Mvx.IoCProvider.Resolve<IMvxNavigationService>());
                return;
            }
            appStart.Start();
        }
    }
}

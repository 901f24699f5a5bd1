using Android.App;
using Android.OS;
using MvvmCross;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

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
            Mvx.IoCProvider.Resolve<IMvxAppStart>().Start();
        }
    }
}

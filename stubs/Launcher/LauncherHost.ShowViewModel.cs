// Stand-in for a deep link into the app (an intent that the app's navigation turns into a screen):
// it asks the app's own navigation service (IMvxNavigationService, from its IoC) for the screen of
// a view model, from the screen shown now. The launcher offers it for screens that the app's own
// menus never open with the settings it has (the wallet and its payment screens, the currency and
// country pickers, the achievement progress), so they can be tried from the nearest point.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorviNo.Launcher
{
    public partial class LauncherHost
    {
        /// <summary>
        /// Shows the screen of the app's view model of that class name, navigated to with an empty
        /// text when its parameter is a text and with no parameter (null) otherwise.
        /// </summary>
        public void Show(string viewModel)
        {
            var type = typeof(LorviNo.Core.Configuration.ApplicationSetup).Assembly.GetTypes()
                .FirstOrDefault(t => t.Name == viewModel && typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new InvalidOperationException($"The app has no view model {viewModel}.");
            var parameter = type.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxViewModel<>))?
                .GetGenericArguments()[0];
            if (parameter == typeof(LorviNo.Core.ViewModels.Achivements.AchivementProgressViewModel.AchievementProgressItemData))
            {
                ShowAchievementProgress();
                return;
            }
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            AndroidHost.RunOnMain(() =>
            {
                if (parameter == null)
                {
                    _ = navigation.Navigate(type);
                    return;
                }
                var navigate = typeof(IMvxNavigationService).GetMethods()
                    .Single(m => m.Name == nameof(IMvxNavigationService.Navigate) && m.GetGenericArguments().Length == 2)
                    .MakeGenericMethod(type, parameter);
                _ = (Task) navigate.Invoke(navigation, new object[] { parameter == typeof(string) ? string.Empty : null, null, default(System.Threading.CancellationToken) });
            });
            Settle();
        }
    }
}

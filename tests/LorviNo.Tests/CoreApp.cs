using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Extras.MvvmCross;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.PictureChooser;
using MvvmCross.ViewModels;
using LorviNo.Core.Configuration;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Location;
using LorviNo.Core.Services.Wifi;
using LorviNo.Core.Utils;
using Xamarin.Essentials;

namespace LorviNo.Tests
{
    /// <summary>
    /// The app's container built from its own modules (LorviNo's ContainerDependencyModulesProvider),
    /// with the MvvmCross services its setup adds; the Android part's platform module is left out,
    /// and of its services only the Wi-Fi list (empty), a location watcher that reports a fix in the
    /// centre of Warsaw, the picture chooser and the utilities of an Android phone, which the task
    /// calls and screens use, are given here. Navigation is recorded, not shown.
    /// </summary>
    internal sealed class CoreApp
    {
        private sealed class Modules : ContainerDependencyModulesProvider
        {
            protected override IEnumerable<Module> GetPlatformSpecificModules()
            {
                yield return new PlatformModule();
            }
        }

        private sealed class PlatformModule : Module
        {
            protected override void Load(ContainerBuilder builder)
            {
                builder.RegisterType<NoWifi>().As<IWifiService>();
                builder.RegisterType<MvxPictureChooserTask>().As<IMvxPictureChooserTask>();
                builder.RegisterType<AndroidPhone>().As<IUtilitiesService>().SingleInstance();
                builder.RegisterType<RecordingNavigation>().As<IMvxNavigationService>().AsSelf().SingleInstance();
                builder.RegisterType<WarsawLocation>().As<IMvxLocationWatcher>().SingleInstance();
                builder.RegisterType<MvxMessengerHub>().As<IMvxMessenger>().SingleInstance();
                builder.RegisterType<MvxMainThreadDispatcher>().As<IMvxMainThreadDispatcher>().As<IMvxMainThreadAsyncDispatcher>().SingleInstance();
                builder.Register(c => new MvxFileStore(new MvxFileConfiguration(Path.Combine(FileSystem.AppDataDirectory, "files"))))
                    .As<IMvxFileStore>().As<IMvxFileStoreAsync>().SingleInstance();
            }
        }

        private sealed class NoWifi : IWifiService
        {
            public string AvailableWifiNetworks => string.Empty;

            public void RequestNetworksCheck()
            {
            }

            public System.Threading.Tasks.Task Setup() => System.Threading.Tasks.Task.CompletedTask;
        }

        private sealed class AndroidPhone : IUtilitiesService
        {
            public string CurrentOS => "Android";

            public string PackageName => "com.lorvino.app";

            public void OpenAppSettings(string packageName = null)
            {
            }

            public void OpenDevelopmentSettings()
            {
            }

            public void HideKeyboard()
            {
            }

            public Task HideKeyboardAsync() => Task.CompletedTask;

            public bool CheckIfDeveloperSettingsEnabled() => false;

            public Task<(string Name, string PackageName)> GetMockLocationApp() => Task.FromResult<(string, string)>((null, null));

            public Task<LorviNo.Networking.Models.Responses.Response<string>> AddAppToWhiteList(string packageName, CancellationToken cancellationToken = default) =>
                Task.FromResult(new LorviNo.Networking.Models.Responses.Response<string>(packageName));

            public string GetAppVersion() => "1.0.0";

            public void RestartApp()
            {
            }

            public bool CheckIfGpsEnabled() => true;

            public void OpenLocationSettings()
            {
            }

            public void OpenUrl(string url)
            {
            }

            public void Close()
            {
            }

            public Task<string> GetAdID() => Task.FromResult(string.Empty);
        }

        private sealed class WarsawLocation : MvxLocationWatcher
        {
            protected override void PlatformSpecificStart(MvxLocationOptions options)
            {
                SendLocation(new MvxGeoLocation { Coordinates = new MvxCoordinates { Latitude = 52.2297, Longitude = 21.0122 } });
            }

            protected override void PlatformSpecificStop()
            {
            }
        }

        public static void Start()
        {
            var container = new Modules().RegisterModules().Build();
            var provider = new AutofacMvxIocProvider(container);
            provider.RegisterSingleton<IContainer>(provider.Container);

            // The phone's fix, which the main screen starts on the phone: a started task's screen
            // measures the way from it to the task's location. It is there before the container is
            // handed out, so that a screen an earlier test left loading never finds the phone
            // without one.
            var location = provider.Resolve<IGeolocationService>();
            location.Start();
            location.WaitTillAnyLocationProvided().Wait();
            Mvx.IoCProvider = provider;

            // CommandsUtil builds its mappers in the background once the container is built, and a
            // task's steps asked for before that fail; the app opens its first task long after.
            var commandsUtil = provider.Resolve<ICommandsUtil>();
            SpinWait.SpinUntil(() => MappersReady(commandsUtil), TimeSpan.FromSeconds(30));
        }

        private static bool MappersReady(ICommandsUtil commandsUtil)
        {
            try
            {
                commandsUtil.Copy(new BaseTaskCommandPresentationModel());
                return true;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Keeps each navigation request (the view model type and its parameter) instead of showing it.
    /// </summary>
    internal sealed class RecordingNavigation : IMvxNavigationService
    {
        public List<(Type ViewModel, object Parameter)> Requests { get; } = new List<(Type, object)>();

        public Task Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel => Record(typeof(TViewModel), null);

        public Task Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter> => Record(typeof(TViewModel), param);

        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            await Record(typeof(TViewModel), param);
            return default;
        }

        public Task Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) => Record(viewModelType, null);

        public Task Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) => Record(viewModel.GetType(), null);

        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default) => Task.FromResult(true);

        public Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default) => Task.FromResult(true);

        private Task Record(Type viewModel, object parameter)
        {
            lock (Requests)
            {
                Requests.Add((viewModel, parameter));
            }

            return Task.CompletedTask;
        }
    }
}

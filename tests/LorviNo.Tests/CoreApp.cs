using System.Collections.Generic;
using System.IO;
using Autofac;
using Autofac.Extras.MvvmCross;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Configuration;
using LorviNo.Core.Services.Wifi;
using Xamarin.Essentials;

namespace LorviNo.Tests
{
    /// <summary>
    /// The app's container built from its own modules (008's ContainerDependencyModulesProvider),
    /// with the MvvmCross services its setup adds; the Android part's platform module is left out,
    /// and of its services only the Wi-Fi list (empty) and a location watcher that never reports a
    /// fix, which the task calls use, are given here.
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
                builder.RegisterType<NoLocation>().As<IMvxLocationWatcher>().SingleInstance();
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

        private sealed class NoLocation : MvxLocationWatcher
        {
            protected override void PlatformSpecificStart(MvxLocationOptions options)
            {
            }

            protected override void PlatformSpecificStop()
            {
            }
        }

        public static void Start()
        {
            var container = new Modules().RegisterModules().Build();
            var provider = new AutofacMvxIocProvider(container);
            Mvx.IoCProvider = provider;
            provider.RegisterSingleton<IContainer>(provider.Container);
        }
    }
}

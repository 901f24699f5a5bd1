/*
 * MvvmCross Android setup that builds an Autofac container in its constructor and supplies it to
 * MvvmCross as the IoC provider, so module registrations and MvvmCross registrations share one
 * container. It adds the core view-model assembly to view-model and converter scanning, registers
 * custom binding targets and a language converter, and starts App Center early. In last-chance
 * initialization it wires dialogs, push handling and the image loader. The file plugin is pointed
 * at the app's internal files folder, which is also stored in PathHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Autofac;
using Autofac.Extras.MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Localization;
using MvvmCross.Logging;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Plugin;
using MvvmCross.Plugin.File;
using MvvmCross.ViewModels;
using Microsoft.AppCenter;
using LorviNo.Core.Configuration;
using LorviNo.Core.Services.Push;
using LorviNo.Core.Utils;
using LorviNo.Droid.Common.Bindings;
using LorviNo.Droid.Common.Configuration;
using LorviNo.Droid.Common.Configuration.NinjectConfig;
using System.Net.Http;
using Acr.UserDialogs;
using Android.Views;
using FFImageLoading;
using MvvmCross;
using LorviNo.Networking.Handlers;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Push;
using FFImageLoading.Config;
using LorviNo.Core.ViewModels.Login;

namespace LorviNo.Droid
{
    public class Setup : MvxAndroidSetup
    {
        /// <summary>
        /// Built once in the constructor, before MvvmCross calls CreateIocProvider, which wraps it.
        /// </summary>
        private readonly IContainer Container;

        public Setup()
        {
            var builder = new DroidContainerDependencyInjectionConfig().RegisterModules();
            Container = builder.Build();
        }

        protected override IEnumerable<Assembly> ValueConverterAssemblies
        {
            get
            {
                var toReturn = new List<Assembly>(base.ValueConverterAssemblies);
                toReturn.Add(typeof(StartScreenViewModel).Assembly);
                // Distinct keeps the core assembly from being scanned twice if the base list
                // already contains it.
                return toReturn.Distinct();
            }
        }

        public override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            // Same addition as for converters, so view models in the core assembly are found.
            var toReturn = new List<Assembly>(base.GetViewModelAssemblies());
            toReturn.Add(typeof(StartScreenViewModel).Assembly);
            return toReturn.Distinct();
        }

        protected override void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            var mapping = CreateViewToViewModelNaming();
            Mvx.IoCProvider.RegisterSingleton(mapping);
            base.RegisterDefaultSetupDependencies(iocProvider);
        }

        protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();
            // Starting Crashes in first-chance initialization means failures in the remaining
            // setup steps can be reported.
            AppCenter.Start(InstanceConfig.Current.AzureAppId, typeof(Crashes), typeof(Analytics));
        }

        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();
            // Registers the provider's container, which holds the registrations MvvmCross made
            // as well, so it can be resolved through MvvmCross.
            Mvx.IoCProvider.RegisterSingleton(((AutofacMvxIocProvider)Mvx.IoCProvider).Container);
            // A factory is passed so that each dialog resolves the current top activity when it is
            // shown, not the activity present at startup.
            UserDialogs.Init(() => Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            // The handler is resolved once here and its method subscribed. The handler must
            // already be registered, or Resolve fails and the rest of this method does not run.
            Push.PushNotificationReceived += Mvx.IoCProvider.Resolve<IPushNotificationHandler>().PushNotificationReceived;

            // Image downloads go through AuthClientHandler, with header and read timeouts of 30
            // and 60 seconds.
            ImageService.Instance.Initialize(new Configuration
            {
                HttpClient = new HttpClient(new AuthClientHandler()),
                HttpHeadersTimeout = 30,
                HttpReadTimeout = 60
            });

        }

        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            // AddOrOverwrite replaces any converter already registered under the name "Language".
            registry.AddOrOverwrite("Language", new MvxLanguageConverter());
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // Base factories are filled first, so custom registrations below are added on top of
            // the defaults.
            base.FillTargetFactories(registry);
            ViewBackgroundDrawableBinding.Register(registry);
            MvxNumberBinding.Register(registry);
            MvxViewBackgroundDrawableIdBinding.Register(registry);
            ImageViewTintBinding.Register(registry);
            TextViewHtmlBinding.Register(registry);
            ViewBackgroundTintBinding.Register(registry);
            AppCompatButtonBackgroundTintBinding.Register(registry);
            AppCompatImageButtonBackgroundTintBinding.Register(registry);
            AppCompatImageButtonTintBinding.Register(registry);
            VideoPathBinding.Register(registry);
            AppCompatImageButtonImageBinding.Register(registry);
            ViewPagerSelectedIndexBinding.Register(registry);
            ImageViewDrawableResourceBinding.Register(registry);
            TextRecyclerViewBind.Register(registry);
            LottieAnimationFileBinding.Register(registry);
            ButtonStyleBinding.Register(registry);
            ViewBackgroundTintIdBinding.Register(registry);
            ButtonDrawableLeftBinding.Register(registry);
        }

        protected override IMvxApplication CreateApp()
        {
            return new ApplicationSetup();
        }

        /// <summary>
        /// Wraps the container built in the constructor; MvvmCross then adds its own registrations
        /// to it.
        /// </summary>
        protected override IMvxIoCProvider CreateIocProvider()
        {
            return new AutofacMvxIocProvider(Container);
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // The presenter is given the Android view assemblies so it can locate views for view
            // models.
            return new MvxAppPresenter(AndroidViewAssemblies);
        }

        protected override IMvxLogProvider CreateLogProvider()
        {
            return base.CreateLogProvider();
        }

        protected override IMvxPluginConfiguration GetPluginConfiguration(Type plugin)
        {
            // Only the Android file plugin gets custom configuration. Requesting it also sets
            // PathHelper.FileFolderPath as a side effect.
            if (plugin == typeof(MvvmCross.Plugin.File.Platforms.Android.Plugin))
            {
                var fileFolderPath = ApplicationContext.FilesDir.Path;
                PathHelper.FileFolderPath = fileFolderPath;
                return new MvxFileConfiguration(fileFolderPath);
            }
            return base.GetPluginConfiguration(plugin);
        }

    }
}

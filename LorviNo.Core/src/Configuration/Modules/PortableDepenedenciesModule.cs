/*
 * Autofac module that registers the core view models, dialogs, app start, localized text provider
 * and small platform helpers. Registrations marked SingleInstance are shared app-wide, and the
 * rest create a new instance per resolve.
 */
using System.Reflection;
using Acr.UserDialogs;
using Autofac;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using LorviNo.Core.Configuration.Providers;
using LorviNo.Core.Services.Pictures;
using LorviNo.Core.Utils;
using LorviNo.Core.ViewModels;

namespace LorviNo.Core.Configuration.Modules
{
    public class PortableDepenedenciesModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Scans this assembly, so every MvxViewModel subclass here can be resolved both as
            // IMvxViewModel and as its own type.
            builder.RegisterAssemblyTypes(typeof(PortableDepenedenciesModule).GetTypeInfo().Assembly)
                   .AssignableTo<MvxViewModel>()
                   .As<IMvxViewModel>().AsSelf();

            // Wraps the UserDialogs static instance so consumers get it through IUserDialogs.
            builder.Register(c => UserDialogs.Instance)
                   .As<IUserDialogs>()
                   .SingleInstance();

            builder.RegisterType<MvxAppStartProvider>()
                   .As<IMvxAppStart>()
                   .SingleInstance();

            // The text provider is built from the UserInterface resources and kept as one shared
            // instance.
            builder.Register(s => new LorviNoResxTextProvider(Resources.UserInterface.ResourceManager))
                   .As<IMvxTextProvider>()
                   .SingleInstance();

            // No lifetime is given, so each resolve creates a new PickPhotoService.
            builder.RegisterType<PickPhotoService>().AsSelf();

            builder.RegisterType<XamarinEssentials>().As<IXamarinEssentials>().SingleInstance();
        }
    }
}

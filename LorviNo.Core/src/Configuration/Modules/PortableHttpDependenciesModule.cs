/*
 * Autofac module that wires the app's HTTP-backed services. It registers one shared REST service
 * whose session-ended callback alerts the user, signs out and restarts the app. That service gets
 * Newtonsoft serialization with custom converters for the tasks and settings APIs. The module then
 * maps service and repository types to their interfaces. Authentication resolves through a
 * decorator that wraps a named inner registration.
 */
using Acr.UserDialogs;
using Autofac;
using Autofac.Core;
using Newtonsoft.Json;
using Refit;
using System.Collections.Generic;
using LorviNo.Core.Services.Authentication;
using LorviNo.Core.Services.Authentication.Decorators;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.Services.Addresses;
using MvvmCross;
using LorviNo.Core.Services;
using LorviNo.Networking;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Configuration;

namespace LorviNo.Core.Configuration.Modules
{
    public class PortableHttpDependenciesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // One REST service for the whole app. Its callback runs when the service reports that
            // the session has ended.
            builder.Register(c =>
                             {
                                 // The async lambda is only handed to the constructor here; the
                                 // REST service decides when to invoke it, so nothing in it runs
                                 // during registration.
                                 RefitRestService restService = new RefitRestService(async () =>
                                                                                     {
                                                                                         // The user is told about the logout before the
                                                                                         // sign-out and restart run, and the steps happen in
                                                                                         // this order.
                                                                                         AlertConfig config = new AlertConfig() { Message = Resources.UserInterface.Corona_LoggedOut, OkText = "Ok" };
                                                                                         // The message text comes from the localized
                                                                                         // resources, while the button text is fixed.
                                                                                         // Awaiting the alert holds back sign-out until the
                                                                                         // dialog completes.
                                                                                         await UserDialogs.Instance.AlertAsync(config);
                                                                                         // Resolved at call time rather than captured,
                                                                                         // because the authentication registrations further
                                                                                         // down wrap each other.
                                                                                         await Mvx.IoCProvider.Resolve<IAuthenticationService>().SignOut();
                                                                                         // The restart is the last step and runs only after
                                                                                         // SignOut has finished, so the app restarts in a
                                                                                         // signed-out state.
                                                                                         Mvx.IoCProvider.Resolve<IUtilitiesService>().RestartApp();
                                                                                     });

                                 // These converters apply only to the APIs registered with these
                                 // settings.
                                 RefitSettings refitSettings = new RefitSettings
                                                               {
                                                                   ContentSerializer = new NewtonsoftJsonContentSerializer(
                                                                       new JsonSerializerSettings
                                                                       {
                                                                           Converters = new List<JsonConverter>
                                                                                        {
                                                                                            new Networking.Configuration.JsonConverters.TaskCommandsConverter(), new Networking.Configuration.JsonConverters.DateTimeOffsetConverter()
                                                                                        }
                                                                       })
                                                               };

                                 // The same settings object, with both converters, is shared by
                                 // the tasks and settings APIs; no other API gets this converter
                                 // list from this module.
                                 restService.RegisterSettingsFor<ITasksApi>(refitSettings);
                                 restService.RegisterSettingsFor<ISettingsApi>(refitSettings);
                                 // Because the registration is SingleInstance, this lambda runs
                                 // once, on first resolve, and every consumer shares this service
                                 // and its logout callback.
                                 return restService;
                             })
                   .As<IRestService>()
                   .SingleInstance();

            // Also registered under a name, so the decorator below can receive the undecorated
            // service.
            builder.RegisterType<AuthenticationService>()
                   .As<IAuthenticationService>()
                   .Named<IAuthenticationService>("AuthenticationService");

            // These registrations set no lifetime, so Autofac's default applies and each resolve
            // builds a new instance, unlike the shared REST service.
            builder.RegisterType<SettingsService>().As<ISettingsService>();

            builder.RegisterType<TasksService>().As<ITasksService>();

            builder.RegisterType<AddressesRepository>().As<IAddressesRepository>();

            builder.RegisterType<CommandsService>().As<ICommandsService>();

            builder.RegisterType<TrainingsService>().As<ITrainingsService>();

            builder.RegisterType<RegionsService>().As<IRegionsService>();

            // For a single service type, Autofac treats the last registration as the default. Any
            // IAuthenticationService registration added after the decorator would therefore
            // replace it for plain resolves.
            builder.RegisterType<WalletService>().As<IWalletService>();

            // Registered last, so a plain IAuthenticationService resolves to this decorator, which
            // wraps the named inner service.
            builder.RegisterType<SettingsCacheAuthenticationServiceDecorator>()
                   .As<IAuthenticationService>()
                   .WithParameter(ResolvedParameter.ForNamed<IAuthenticationService>("AuthenticationService"));
        }
    }
}

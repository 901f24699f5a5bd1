/*
 * Autofac module that registers the core services. These are exception handling, a message queue,
 * geolocation with a permission decorator, camera and reader services, a commands utility, and
 * attribute-tagged backend commands keyed by command type. Its parts are wired by registration
 * order and named or keyed lookups.
 */
using System.Reflection;
using Autofac;
using Autofac.Core;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services.Exceptions;
using LorviNo.Core.Services.Location;
using LorviNo.Core.Services.Location.Decorators;
using LorviNo.Core.Services.Photos;
using LorviNo.Core.Services.Rtr;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Configuration.Modules
{
    public class PortableServicesDependenciesModule : Autofac.Module
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<ExceptionGuard>().AsSelf().SingleInstance();

            builder.RegisterType<MessageQueue>().AsSelf().SingleInstance();

            // The concrete service is also registered under a name so the decorator below can get
            // it without resolving itself.
            builder.RegisterType<GeolocationService>()
                   .As<IGeolocationService>()
                   .Named<IGeolocationService>("PermissionGeolocationServiceDecorator");

            // Registered after GeolocationService, so as the later registration it is what
            // IGeolocationService resolves to, and its constructor receives the named concrete
            // service.
            builder.RegisterType<PermissionGeolocationServiceDecorator>()
                   .AsSelf()
                   .As<IGeolocationService>()
                   .WithParameter(ResolvedParameter.ForNamed<IGeolocationService>("PermissionGeolocationServiceDecorator"))
                   .SingleInstance();

            // The handler factory is given this module's assembly to search for its handlers.
            builder.Register(context => new AttributeBasedExceptionHandlerFactory(new[] { typeof(PortableServicesDependenciesModule).GetTypeInfo().Assembly }))
                   .As<IExceptionHandler>();

            builder.RegisterType<CustomCameraService>().As<ICustomCameraService>();

            builder.RegisterType<RtrFuelReaderService>().As<IRtrReaderService>();

            // One prebuilt CommandsUtil object is shared by every resolve.
            builder.RegisterInstance<ICommandsUtil>(new CommandsUtil());
            this.RegisterCommands(builder);
        }

        private void RegisterCommands(ContainerBuilder builder)
        {
            var assembly = Assembly.GetExecutingAssembly();

            // Only types carrying BackendCommandAttribute are registered, each as TaskCommand
            // keyed by the attribute's CommandType, so a command is resolved by that key.
            builder.RegisterAssemblyTypes(assembly)
                   .Where(t => t.GetCustomAttribute<BackendCommandAttribute>() != null)
                   .Keyed<TaskCommand>(t => t.GetCustomAttribute<BackendCommandAttribute>().CommandType);
        }
    }
}

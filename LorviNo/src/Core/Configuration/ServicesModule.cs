/*
 * Autofac module that binds map icon, navigation and sensor repository types to their interfaces;
 * RegisterType with no lifetime call means each resolve creates a new object.
 */
using Autofac;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Core.Services.Map;
using LorviNo.Services.Map;
using LorviNo.Services.Map.Utils;
using LorviNo.Services.Repositories;

namespace LorviNo.Core.Configuration
{
    public class ServicesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<MapIcons>().As<IMapIcons>();
            builder.RegisterType<NavigationService>().As<INavigationService>();
            builder.RegisterType<SensorsRepo>().As<ISensorRepositiry>();
        }
    }
}

/*
 * Supplies the Android platform's Autofac modules to the shared container setup by overriding the
 * base hook. The iterator yields only PlatformSpecificDependenciesModule.
 */
using Autofac;
using System.Collections.Generic;
using LorviNo.Core.Configuration;
using LorviNo.Droid.Common.Configuration.NinjectConfig.Modules;

namespace LorviNo.Droid.Common.Configuration.NinjectConfig
{
    internal class DroidContainerDependencyInjectionConfig : ContainerDependencyModulesProvider
    {
        protected override IEnumerable<Module> GetPlatformSpecificModules()
        {
            yield return new PlatformSpecificDependenciesModule();
        }
    }
}

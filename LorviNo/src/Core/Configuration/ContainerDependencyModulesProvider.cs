/*
 * Assembles an Autofac ContainerBuilder from a fixed set of portable modules, then the modules a
 * subclass supplies, and returns it unbuilt for the caller to build.
 */
using System.Collections.Generic;
using Autofac;
using LorviNo.Core.Configuration.Modules;

namespace LorviNo.Core.Configuration
{
    public abstract class ContainerDependencyModulesProvider
    {
        protected abstract IEnumerable<Module> GetPlatformSpecificModules();

        public virtual ContainerBuilder RegisterModules()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<PortableRepositoriesModule>();
            builder.RegisterModule<PortableDepenedenciesModule>();
            builder.RegisterModule<PortableServicesDependenciesModule>();
            builder.RegisterModule<PortableHttpDependenciesModule>();
            builder.RegisterModule<ServicesModule>();


            // Platform modules are registered last, so Autofac's rule that the latest default
            // registration wins lets them replace services registered by the modules above.
            foreach (var module in GetPlatformSpecificModules()) builder.RegisterModule(module);

            return builder;
        }
    }
}

using Autofac;

namespace LorviNo.Core.Configuration
{
    public class PortableRepositoriesModule : Module
    {
        /// <summary>
        /// Registers nothing beyond what the base Module.Load does.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
        }
    }
}

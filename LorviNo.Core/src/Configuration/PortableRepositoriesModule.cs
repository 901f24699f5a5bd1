/*
 * Registers with Autofac one shared storage object and the repositories built on it, so that any
 * class asking for a repository contract gets one backed by the same storage.
 */
using Autofac;
using LorviNo.Core.Repositories;
using LorviNo.Core.Repositories.Contracts;
using LorviNo.Database.DAL.Base;

namespace LorviNo.Core.Configuration
{
    public class PortableRepositoriesModule : Module
    {
        /// <summary>
        /// One shared local storage, and the repositories that keep tasks, steps, trainings and
        /// products in it.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // SingleInstance keeps one storage object per container, which every repository
            // resolved from it receives.
            builder.RegisterType<GenericStorage>().As<IGenericStorage>().SingleInstance();

            // These registrations set no lifetime, so Autofac builds a new repository on each
            // resolve, while all of them still share the storage above.
            builder.RegisterType<TasksRepository>().As<ITasksRepository>();
            builder.RegisterType<CommandsRepository>().As<ICommandsRepository>();
            builder.RegisterType<TrainingsRepository>().As<ITrainingsRepository>();
            builder.RegisterType<ProductEansRepository>().As<IProductEansRepository>();
            builder.RegisterType<ProductEansListRepository>().As<IProductEansListRepository>();
        }
    }
}

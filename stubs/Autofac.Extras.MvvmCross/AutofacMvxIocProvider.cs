// Stand-in for Autofac.Extras.MvvmCross (AutofacMvxIocProvider): MvvmCross's IoC provider over
// Autofac. A built Autofac container takes no new registrations, so the provider copies the
// container's registrations into a container of its own whose registry also holds a source for
// the registrations made later through the provider (MvvmCross's messenger, navigation, file
// store and the like). Every component, the container's singletons included, can then be built
// with those later services, as with one container updated in place.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac.Builder;
using Autofac.Core;
using Autofac.Core.Activators.ProvidedInstance;
using Autofac.Core.Lifetime;
using MvvmCross.IoC;

namespace Autofac.Extras.MvvmCross
{
    public class AutofacMvxIocProvider : IMvxIoCProvider
    {
        private readonly IContainer _original;
        private readonly HashSet<Service> _containerServices;
        private readonly Dictionary<Type, Func<object>> _lateRegistrations = new Dictionary<Type, Func<object>>();

        public AutofacMvxIocProvider(IContainer container)
        {
            _original = container ?? throw new ArgumentNullException(nameof(container));
            var builder = new ContainerBuilder();
            foreach (var registration in container.ComponentRegistry.Registrations)
            {
                // The new container registers itself as its lifetime scope.
                if (registration.Activator.LimitType == typeof(LifetimeScope))
                {
                    continue;
                }

                builder.ComponentRegistryBuilder.Register(registration.Activator is ProvidedInstanceActivator ? FromOriginal(registration) : registration);
            }

            builder.RegisterSource(new LateRegistrationSource(this));
            Container = builder.Build();
            _containerServices = new HashSet<Service>(Container.ComponentRegistry.Registrations.SelectMany(registration => registration.Services));
        }

        /// <summary>
        /// An instance registration hands out its instance through one container only, so the
        /// copy takes the instance from the original container, where the build has already
        /// activated it.
        /// </summary>
        private IComponentRegistration FromOriginal(IComponentRegistration registration)
        {
            var services = registration.Services.Where(service => service is IServiceWithType).ToArray();
            var instance = new Lazy<object>(() => _original.ResolveService(services[0]));
            return RegistrationBuilder.ForDelegate(registration.Activator.LimitType, (context, parameters) => instance.Value)
                                      .As(services)
                                      .ExternallyOwned()
                                      .SingleInstance()
                                      .CreateRegistration();
        }

        /// <summary>
        /// The container that holds the original registrations and those made through this
        /// provider.
        /// </summary>
        public IContainer Container { get; }

        public bool CanResolve<T>() where T : class
        {
            return CanResolve(typeof(T));
        }

        /// <summary>
        /// Answered from the registrations themselves for plain service types, so asking does not
        /// make the container settle a service that is registered later.
        /// </summary>
        public bool CanResolve(Type type)
        {
            if (TryGetLate(type, out _) || _containerServices.Contains(new TypedService(type)))
            {
                return true;
            }

            return type.IsGenericType && Container.IsRegistered(type);
        }

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            return TryGetLate(type, out var factory) ? factory() : Container.Resolve(type);
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var instance);
            resolved = instance as T;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            resolved = CanResolve(type) ? Resolve(type) : null;
            return resolved != null;
        }

        public T IoCConstruct<T>() where T : class
        {
            return (T)IoCConstruct(typeof(T));
        }

        /// <summary>
        /// A registered type is resolved as registered; any other concrete type is built with its
        /// constructor dependencies resolved. The scope it is built in stays open, since disposing
        /// it would dispose the new object's dependencies.
        /// </summary>
        public object IoCConstruct(Type type)
        {
            if (CanResolve(type))
            {
                return Resolve(type);
            }

            var constructionScope = Container.BeginLifetimeScope(builder => builder.RegisterType(type));
            return constructionScope.Resolve(type);
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            RegisterType(typeof(TFrom), typeof(TTo));
        }

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            AddLate(typeof(TInterface), constructor);
        }

        public void RegisterType(Type typeFrom, Type typeTo)
        {
            AddLate(typeFrom, () => IoCConstruct(typeTo));
        }

        /// <summary>
        /// The original container given here stands for the provider's container, which holds
        /// the same registrations and the later ones.
        /// </summary>
        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            RegisterSingleton(typeof(TInterface), theObject);
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            var instance = new Lazy<TInterface>(theConstructor);
            AddLate(typeof(TInterface), () => instance.Value);
        }

        public void RegisterSingleton(Type interfaceType, object theObject)
        {
            var instance = ReferenceEquals(theObject, _original) ? Container : theObject;
            AddLate(interfaceType, () => instance);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            var instance = new Lazy<object>(() => IoCConstruct(typeof(TType)));
            AddLate(typeof(TInterface), () => instance.Value);
        }

        private void AddLate(Type serviceType, Func<object> factory)
        {
            lock (_lateRegistrations)
            {
                _lateRegistrations[serviceType] = factory;
            }
        }

        private bool TryGetLate(Type serviceType, out Func<object> factory)
        {
            lock (_lateRegistrations)
            {
                return _lateRegistrations.TryGetValue(serviceType, out factory);
            }
        }

        /// <summary>
        /// Hands Autofac the provider's later registrations when a component needs one. Autofac
        /// asks once per service, so a service must be registered before the first component that
        /// needs it is built.
        /// </summary>
        private sealed class LateRegistrationSource : IRegistrationSource
        {
            private readonly AutofacMvxIocProvider _provider;

            public LateRegistrationSource(AutofacMvxIocProvider provider)
            {
                _provider = provider;
            }

            public bool IsAdapterForIndividualComponents => false;

            public IEnumerable<IComponentRegistration> RegistrationsFor(Service service, Func<Service, IEnumerable<ServiceRegistration>> registrationAccessor)
            {
                if (!(service is TypedService typedService) || !_provider.TryGetLate(typedService.ServiceType, out _))
                {
                    return Enumerable.Empty<IComponentRegistration>();
                }

                var serviceType = typedService.ServiceType;
                var registration = RegistrationBuilder.ForDelegate(serviceType, (context, parameters) => _provider.Resolve(serviceType))
                                                      .As(service)
                                                      .ExternallyOwned()
                                                      .CreateRegistration();
                return new[] { registration };
            }
        }
    }
}

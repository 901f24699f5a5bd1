// Stand-in for MvvmCross's binding core (IMvxTargetBindingFactoryRegistry, MvxCustomBindingFactory,
// the registry and the reflection target bindings): target bindings are found by the target's
// type and the bound name; a registered factory for the most derived matching type wins, else a
// public property of that name is bound (two-way when the target has a "NameChanged" event), else
// an event of that name runs the bound command.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public class MvxTypeAndNamePair
    {
        public MvxTypeAndNamePair(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        public Type Type { get; }

        public string Name { get; }
    }

    public interface IMvxTargetBindingFactory
    {
        /// <summary>
        /// The binding of the named property or event of the target, or null when there is none.
        /// </summary>
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxPluginTargetBindingFactory : IMvxTargetBindingFactory
    {
        IEnumerable<MvxTypeAndNamePair> SupportedTypes { get; }
    }

    public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        private readonly string _targetName;
        private readonly Func<TTarget, IMvxTargetBinding> _targetBindingCreator;

        public MvxCustomBindingFactory(string targetName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            _targetName = targetName;
            _targetBindingCreator = targetBindingCreator;
        }

        public IEnumerable<MvxTypeAndNamePair> SupportedTypes
        {
            get
            {
                yield return new MvxTypeAndNamePair(typeof(TTarget), _targetName);
            }
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            // A target that is not a TTarget gives null here with nothing logged, unlike
            // MvvmCross, which logs an error for an invalid target before returning null.
            return target is TTarget typed ? _targetBindingCreator(typed) : null;
        }
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<(Type Type, string Name, IMvxPluginTargetBindingFactory Factory)> _factories = new List<(Type, string, IMvxPluginTargetBindingFactory)>();

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
        {
            lock (_factories)
            {
                foreach (var pair in factory.SupportedTypes)
                {
                    _factories.Add((pair.Type, pair.Name, factory));
                }
            }
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            if (target == null || string.IsNullOrEmpty(targetName))
            {
                return null;
            }

            List<(Type Type, string Name, IMvxPluginTargetBindingFactory Factory)> candidates;
            lock (_factories)
            {
                // Later registrations come first, so that an app's factory replaces a default one
                // of the same type and name.
                candidates = _factories.Where(entry => entry.Name == targetName && entry.Type.IsInstanceOfType(target))
                                       .Reverse()
                                       .ToList();
            }

            foreach (var candidate in candidates.OrderBy(entry => Distance(target.GetType(), entry.Type)))
            {
                var binding = candidate.Factory.CreateBinding(target, targetName);
                if (binding != null)
                {
                    return binding;
                }
            }

            return CreateReflectionBinding(target, targetName);
        }

        private static IMvxTargetBinding CreateReflectionBinding(object target, string targetName)
        {
            var property = MvxPropertyLookup.Find(target.GetType(), targetName);
            if (property != null && property.CanWrite && property.GetSetMethod() != null)
            {
                var changed = MvxPropertyLookup.FindEvent(target.GetType(), targetName + "Changed");
                return changed == null
                    ? new MvxPropertyInfoTargetBinding(target, property)
                    : new MvxWithEventPropertyInfoTargetBinding(target, property, changed);
            }

            var targetEvent = MvxPropertyLookup.FindEvent(target.GetType(), targetName);
            if (targetEvent != null)
            {
                return new MvxEventCommandTargetBinding(target, targetEvent);
            }

            return null;
        }

        private static int Distance(Type from, Type to)
        {
            if (to.IsInterface)
            {
                return int.MaxValue / 2;
            }

            var distance = 0;
            for (var current = from; current != null && current != to; current = current.BaseType)
            {
                distance++;
            }

            return distance;
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterCustomBindingFactory<TView>(this IMvxTargetBindingFactoryRegistry registry, string customName, Func<TView, IMvxTargetBinding> creator)
            where TView : class
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<TView>(customName, creator));
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Sets a public property of the target; one-way.
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target)
        {
            TargetPropertyInfo = targetPropertyInfo;
        }

        protected PropertyInfo TargetPropertyInfo { get; }

        public override Type TargetType => TargetPropertyInfo.PropertyType;

        protected override void SetValueImpl(object target, object value)
        {
            TargetPropertyInfo.SetValue(target, MvxValueTypes.MakeSafe(value, TargetPropertyInfo.PropertyType));
        }
    }

    /// <summary>
    /// A property whose "NameChanged" event reports the target's own changes: two-way.
    /// </summary>
    public class MvxWithEventPropertyInfoTargetBinding : MvxPropertyInfoTargetBinding
    {
        private readonly EventInfo _changedEvent;
        private Delegate _handler;

        public MvxWithEventPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo, EventInfo changedEvent)
            : base(target, targetPropertyInfo)
        {
            _changedEvent = changedEvent;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            if (Target == null || _handler != null)
            {
                return;
            }

            _handler = MvxEventHandlers.Create(_changedEvent, this, typeof(MvxWithEventPropertyInfoTargetBinding), nameof(OnTargetChanged));
            if (_handler != null)
            {
                _changedEvent.AddEventHandler(Target, _handler);
            }
        }

        private void OnTargetChanged(object sender, EventArgs args)
        {
            var target = Target;
            if (target != null)
            {
                FireValueChanged(TargetPropertyInfo.GetValue(target));
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _handler != null && Target != null)
            {
                _changedEvent.RemoveEventHandler(Target, _handler);
                _handler = null;
            }

            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// An event of the target (e.g. a view's Click) that runs the bound command.
    /// </summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _targetEvent;
        private Delegate _handler;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo targetEvent) : base(target)
        {
            _targetEvent = targetEvent;
            _handler = MvxEventHandlers.Create(targetEvent, this, typeof(MvxEventCommandTargetBinding), nameof(OnEvent));
            if (_handler != null)
            {
                targetEvent.AddEventHandler(target, _handler);
            }
        }

        public override Type TargetType => typeof(ICommand);

        public override void SetValue(object value)
        {
            _command = value as ICommand;
        }

        private void OnEvent(object sender, EventArgs args)
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _handler != null && Target != null)
            {
                _targetEvent.RemoveEventHandler(Target, _handler);
                _handler = null;
            }

            base.Dispose(isDisposing);
        }
    }
}

namespace MvvmCross.Binding
{
    internal static class MvxEventHandlers
    {
        /// <summary>
        /// A handler of the event's own delegate type that calls the (object, EventArgs) method of
        /// the name on the instance; null when the event's delegate does not take such arguments.
        /// </summary>
        public static Delegate Create(System.Reflection.EventInfo targetEvent, object instance, Type declaringType, string methodName)
        {
            var method = declaringType.GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return method == null ? null : Delegate.CreateDelegate(targetEvent.EventHandlerType, instance, method, false);
        }
    }
}

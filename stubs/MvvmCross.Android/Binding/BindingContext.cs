// Stand-in for MvvmCross's binding core (IMvxDataConsumer, IMvxBindingContext,
// IMvxBindingContextOwner, MvxBindingContext and the owner extensions): a binding context holds
// the bindings of a view (or item view) and hands each one the data context; setting the data
// context rebinds them all.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }

    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        void ClearBindings(object target);

        void ClearAllBindings();

        /// <summary>
        /// Runs the action once a data context is set (at once when there is one).
        /// </summary>
        void DelayBind(Action action);
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext, IDisposable
    {
        private readonly List<(object Target, IMvxUpdateableBinding Binding)> _bindings = new List<(object, IMvxUpdateableBinding)>();
        private readonly List<Action> _delayedActions = new List<Action>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                {
                    return;
                }

                _dataContext = value;
                foreach (var entry in Bindings())
                {
                    entry.Binding.DataContext = value;
                }

                if (value != null)
                {
                    RunDelayedActions();
                }

                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The bindings of the context with their targets, e.g. for a host that prints the screen.
        /// </summary>
        public IReadOnlyList<(object Target, IMvxUpdateableBinding Binding)> Bindings()
        {
            lock (_bindings)
            {
                return _bindings.ToList();
            }
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            lock (_bindings)
            {
                _bindings.Add((target, binding));
            }
        }

        public void ClearBindings(object target)
        {
            List<(object Target, IMvxUpdateableBinding Binding)> removed;
            lock (_bindings)
            {
                removed = _bindings.Where(entry => ReferenceEquals(entry.Target, target)).ToList();
                _bindings.RemoveAll(entry => ReferenceEquals(entry.Target, target));
            }

            foreach (var entry in removed)
            {
                entry.Binding.Dispose();
            }
        }

        public void ClearAllBindings()
        {
            List<(object Target, IMvxUpdateableBinding Binding)> removed;
            lock (_bindings)
            {
                removed = _bindings.ToList();
                _bindings.Clear();
            }

            foreach (var entry in removed)
            {
                entry.Binding.Dispose();
            }
        }

        public void DelayBind(Action action)
        {
            lock (_delayedActions)
            {
                _delayedActions.Add(action);
            }

            if (_dataContext != null)
            {
                RunDelayedActions();
            }
        }

        public void Dispose()
        {
            ClearAllBindings();
        }

        private void RunDelayedActions()
        {
            List<Action> actions;
            lock (_delayedActions)
            {
                actions = _delayedActions.ToList();
                _delayedActions.Clear();
            }

            foreach (var action in actions)
            {
                action();
            }
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget self)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(self);
        }

        public static void ClearAllBindings(this IMvxBindingContextOwner owner)
        {
            owner.BindingContext?.ClearAllBindings();
        }

        /// <summary>
        /// Binds the target with an MvxBind text, e.g. "Text Name; Click SaveCommand".
        /// </summary>
        public static void CreateBindings(this IMvxBindingContextOwner owner, object target, string bindingText)
        {
            foreach (var description in MvxBindingDescriptionParser.Parse(bindingText))
            {
                owner.BindingContext.RegisterBinding(target, new MvxFullBinding(target, description, owner.BindingContext.DataContext));
            }
        }
    }
}

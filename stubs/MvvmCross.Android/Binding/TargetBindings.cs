// Stand-in for MvvmCross's binding core (MvxBindingMode, IMvxTargetBinding, MvxTargetBinding,
// MvxConvertingTargetBinding, MvxTargetBinding<TTarget, TValue>): the target side of a binding,
// which sets a value on a view (or any object) and reports the view's own changes back.
using System;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        /// <summary>
        /// Called once the binding is set up; a two-way binding starts listening to its view here.
        /// </summary>
        void SubscribeToEvents();

        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        private object _target;
        private bool _disposed;

        protected MvxTargetBinding(object target)
        {
            _target = target;
        }

        /// <summary>
        /// The bound object; null once the binding is disposed.
        /// </summary>
        protected object Target => _target;

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected virtual void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            Dispose(true);
            _target = null;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>
    /// A target binding that sets its value through SetValueImpl; changes the view reports while
    /// the binding itself sets the value are not echoed back to the source.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        private bool _isUpdatingTarget;

        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null)
            {
                return;
            }

            _isUpdatingTarget = true;
            try
            {
                SetValueImpl(target, MakeSafeValue(value));
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        protected virtual object MakeSafeValue(object value)
        {
            return value;
        }

        protected abstract void SetValueImpl(object target, object value);

        protected override void FireValueChanged(object newValue)
        {
            if (_isUpdatingTarget)
            {
                return;
            }

            base.FireValueChanged(newValue);
        }
    }

    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding where TTarget : class
    {
        private bool _isUpdatingTarget;

        protected MvxTargetBinding(TTarget target) : base(target)
        {
        }

        protected new TTarget Target => base.Target as TTarget;

        public override Type TargetType => typeof(TValue);

        public override void SetValue(object value)
        {
            if (Target == null)
            {
                return;
            }

            _isUpdatingTarget = true;
            try
            {
                SetValue((TValue)MvxValueTypes.MakeSafe(value, typeof(TValue)));
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        protected abstract void SetValue(TValue value);

        protected void FireValueChanged(TValue value)
        {
            if (_isUpdatingTarget)
            {
                return;
            }

            base.FireValueChanged(value);
        }
    }
}

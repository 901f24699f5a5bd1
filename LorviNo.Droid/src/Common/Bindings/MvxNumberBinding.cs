/*
 * Two-way binding named "Number" between a string view-model property and the Number property of a
 * NumberEditText. Model values are written to Number. Any PropertyChanged raised by the view is
 * sent back as the view's current Number. The handler is removed on dispose, and Register adds the
 * binding to the factory registry.
 */
using System;
using System.ComponentModel;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using LorviNo.Droid.Common.Views;

namespace LorviNo.Droid.Common.Bindings
{
    public class MvxNumberBinding : MvxAndroidTargetBinding
    {
        public const string Name = "Number";

        public MvxNumberBinding(NumberEditText view) : base(view)
        {
        }

        protected NumberEditText NumberEditText => (NumberEditText) Target;

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            var progress = (NumberEditText) target;
            // A non-string value becomes null through the as-cast and is assigned as null.
            var itematIndex = value as string;
            progress.Number = itematIndex;
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // Every PropertyChanged event fires a value change, whatever property name it carries.
            NumberEditText.PropertyChanged += this.OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs e)
        {
            FireValueChanged(NumberEditText.Number);
        }

        protected override void Dispose(bool isDisposing)
        {
            // The handler is removed whether or not isDisposing is true.
            NumberEditText.PropertyChanged -= OnValueChanged;
            base.Dispose(isDisposing);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<NumberEditText>(Name,
                view => new MvxNumberBinding(view)));
        }    
    }
}

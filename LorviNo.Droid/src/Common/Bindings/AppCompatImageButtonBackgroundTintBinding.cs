/*
 * Applies a bound Android Color to the background tint of an AppCompatImageButton, registered
 * under the name BackgroundTint for that view type. Each binding keeps the button it was
 * constructed with and writes to it whenever MvvmCross delivers a new value.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class AppCompatImageButtonBackgroundTintBinding : MvxAndroidTargetBinding
    {
        private readonly AppCompatImageButton _view;

        public new const string Name = "BackgroundTint";

        public AppCompatImageButtonBackgroundTintBinding(AppCompatImageButton view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            // Values that are null or not a boxed Color leave the tint unchanged.
            if (value == null || !(value is Color))
            {
                return;
            }

            var color = (Color)value;

            // A single-color state list, so pressed, focused and default states all show the same
            // tint.
            _view.BackgroundTintList = ColorStateList.ValueOf(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<AppCompatImageButton>(Name, view => new AppCompatImageButtonBackgroundTintBinding(view)));
        }
    }
}

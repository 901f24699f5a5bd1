/*
 * Binds a view-model color to the background tint of an AppCompatButton under the binding name
 * BackgroundTint. Register adds a factory that creates one binding per bound button. Each value
 * MvvmCross pushes then reaches SetValueImpl, which tints the button.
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
    public class AppCompatButtonBackgroundTintBinding : MvxAndroidTargetBinding
    {
        public new const string Name = "BackgroundTint";

        private readonly AppCompatButton _view;

        public AppCompatButtonBackgroundTintBinding(AppCompatButton view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<AppCompatButton>(Name, view => new AppCompatButtonBackgroundTintBinding(view)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null and anything other than a boxed Android Color are ignored, so the previous tint
            // stays in place.
            if (value == null || !(value is Color))
            {
                return;
            }

            var color = (Color)value;
            // ValueOf builds a list with one color for every view state.
            _view.BackgroundTintList = ColorStateList.ValueOf(color);
        }
    }
}

/*
 * Tints the image, not the background, of an AppCompatImageButton with a bound Android Color,
 * under the binding name ImageTint. The factory from Register builds a binding that holds the
 * button, and SetValueImpl turns each color into a tint list with a single color.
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
    public class AppCompatImageButtonTintBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ImageTint";

        private readonly AppCompatImageButton _view;

        public AppCompatImageButtonTintBinding(AppCompatImageButton view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<AppCompatImageButton>(Name, view => new AppCompatImageButtonTintBinding(view)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Any value other than a boxed Color, including null, is skipped without changing the
            // tint.
            if (value == null || !(value is Color))
            {
                return;
            }

            var color = (Color)value;
            _view.ImageTintList = ColorStateList.ValueOf(color);
        }
    }
}

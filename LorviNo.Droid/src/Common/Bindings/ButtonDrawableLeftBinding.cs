/*
 * Puts a bound Drawable at the left of an AppCompatButton's text, under the binding name
 * DrawableLeft, sized to a fixed square. SetValueImpl sizes each drawable and sets it as the
 * button's only compound drawable.
 */
using System;
using Android.App;
using Android.Graphics.Drawables;
using Android.Util;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class ButtonDrawableLeftBinding : MvxAndroidTargetBinding
    {
        public const string Name = "DrawableLeft";

        private readonly AppCompatButton _view;

        public ButtonDrawableLeftBinding(AppCompatButton view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(Drawable);

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<AppCompatButton>(Name, view => new ButtonDrawableLeftBinding(view)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null || !(value is Drawable drawable))
            {
                return;
            }

            // 23 density-independent pixels are converted to physical pixels and truncated. On a
            // screen with density 2.0 this gives 46; on density 2.625 it gives 60.
            var dimen = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 23, Application.Context.Resources.DisplayMetrics);
            // SetCompoundDrawables draws with the drawable's own bounds, so they are set first.
            drawable.SetBounds(0, 0, dimen, dimen);

            _view.SetCompoundDrawables(drawable, null, null, null);
        }
    }
}

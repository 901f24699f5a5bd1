/*
 * Binding named "BackgroundTint" that turns a bound Color into a single-color ColorStateList and
 * sets it as the view's background tint. Values that are not a Color, null included, return early
 * and leave the tint unchanged.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.Core.Content;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class ViewBackgroundTintBinding : MvxAndroidTargetBinding
    {
        private readonly View _view;    
        public const string Name = "BackgroundTint";

        public ViewBackgroundTintBinding(View view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null || !(value is Color))
            {
                return;
            }
                
            var color = (Color) value;
            // ValueOf gives the same color for every state, so pressed, focused and disabled
            // states all get one tint.
            _view.BackgroundTintList = ColorStateList.ValueOf(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<View>(Name,
                view => new ViewBackgroundTintBinding(view)));
        }       
    }
}

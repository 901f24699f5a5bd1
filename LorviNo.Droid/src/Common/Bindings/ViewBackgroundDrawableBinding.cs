/*
 * One-way binding named "ViewBackground" that sets a view's background from a bound Color or
 * Drawable. Any other value, null included, leaves the background unchanged. Register adds the
 * binding to the factory registry under that name.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
	public class ViewBackgroundDrawableBinding : MvxAndroidTargetBinding
    {
	    public const string Name = "ViewBackground";

	    public ViewBackgroundDrawableBinding(View view) : base(view)
        {
        }

        protected View ImageView => (View) Target;

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            var imageView = (View) target;

            // Color is checked first and applied as a solid background color.
            if (value is Color)
            {
                var color = (Color) value;
                imageView.SetBackgroundColor(color);
                return;
            }

            if (value is Drawable drawable)
            {
                // A Drawable replaces the whole background object, unlike the Color branch.
                imageView.SetBackgroundDrawable(drawable);
            }
        }
        
		public static void Register(IMvxTargetBindingFactoryRegistry factory)
		{
            factory.RegisterFactory(new MvxCustomBindingFactory<View>(Name,
                x => new ViewBackgroundDrawableBinding(x)));
        }
    }
}

/*
 * Sets the image of an AppCompatImageButton from an Android drawable resource id bound under the
 * name DrawableResourceId. Register wires a factory for that view type, and SetValueImpl passes
 * each integer value to SetImageResource.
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
    public class AppCompatImageButtonImageBinding : MvxAndroidTargetBinding
    {
        public const string Name = "DrawableResourceId";

        private readonly AppCompatImageButton _view;

        public AppCompatImageButtonImageBinding(AppCompatImageButton view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<AppCompatImageButton>(Name, view => new AppCompatImageButtonImageBinding(view)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null and non-integer values, such as a boxed long or a string, are ignored and the
            // current image stays.
            if (value == null || !(value is int))
            {
                return;
            }

            var id = (int)value;
            // The integer is passed through unchanged as the resource id.
            _view.SetImageResource(id);
        }
    }
}

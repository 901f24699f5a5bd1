/*
 * Sets an ImageView's picture from a drawable resource id bound under the name DrawableResourceId.
 * Register creates one binding per ImageView.
 */
using System;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class ImageViewDrawableResourceBinding : MvxAndroidTargetBinding
    {
        public new const string Name = "DrawableResourceId";

        public override Type TargetType => typeof(int);

        public ImageViewDrawableResourceBinding(ImageView view) : base(view)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Casting with as int? gives null for null and for any non-integer value. Those cases,
            // and a target that is not an ImageView, return before anything is set.
            var resource = value as int?;
            if (!(target is ImageView imageView) || !resource.HasValue)
            {
                return;
            }

            imageView.SetImageResource(resource.Value);
        }

        public static new void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<ImageView>(Name, view => new ImageViewDrawableResourceBinding(view)));
        }
    }
}

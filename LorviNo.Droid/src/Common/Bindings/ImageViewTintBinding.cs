/*
 * Colors an ImageView's content with a bound Android Color under the binding name ImageViewTint,
 * using a color filter rather than a tint list.
 */
using System;
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class ImageViewTintBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ImageViewTint";

        private readonly ImageView _view;

        public ImageViewTintBinding(ImageView view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            // Null and non-Color values leave the existing filter in place.
            if (value == null || !(value is Color))
            {
                return;
            }

            var color = (Color)value;
            // SrcIn keeps the image's alpha and replaces its colors with the given one, so a shape
            // keeps its outline but takes on a flat color.
            _view.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }

        public new static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<ImageView>(Name, view => new ImageViewTintBinding(view)));
        }
    }
}

/*
 * Binding named "BackgroundTintId" that takes a color resource id, resolves it through the
 * application context and sets the result as a one-color background tint. Values that are not a
 * boxed int are ignored.
 */
using System;
using Android.App;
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
    public class ViewBackgroundTintIdBinding : MvxAndroidTargetBinding
    {
        private readonly View _view;    
        public const string Name = "BackgroundTintId";

        public ViewBackgroundTintIdBinding(View view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            int colorId;

            // Only a boxed int passes; a long, a Color or null returns without changing the tint.
            if (value != null && value is int)
            {
                colorId = (int) value;
            }
            else
            {
                return;
            }

            // The id is resolved with Application.Context, not the view's own context. An id that
            // names no color resource makes GetColor throw.
            Color backgroundTint = new Color(ContextCompat.GetColor(Application.Context, colorId));
            _view.BackgroundTintList = ColorStateList.ValueOf(backgroundTint);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<View>(Name,
                view => new ViewBackgroundTintIdBinding(view)));
        }       
    }
}

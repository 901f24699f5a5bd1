/*
 * Sets a view's background from a bound value under the name BackgroundDrawableId and accepts
 * either a string or a drawable resource id. Strings go to the SetBackground extension from the
 * project's extensions namespace; integers go to SetBackgroundResource.
 */
using System;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using LorviNo.Droid.Common.Extensions;

namespace LorviNo.Droid.Common.Bindings
{
    public class MvxViewBackgroundDrawableIdBinding : MvxAndroidTargetBinding
    {
        public const string Name = "BackgroundDrawableId";

        public MvxViewBackgroundDrawableIdBinding(View view) : base(view)
        {
        }

        protected View ImageView => (View)base.Target;

        /// <summary>
        /// One-way by default, so changes flow only from the view model to the view.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            View view = (View)target;
            // Null and values of any other type fall through both branches and change nothing.
            if (value is string)
            {
                view.SetBackground((string)value);
            }
            else if (value is int)
            {
                int resId = (int)value;
                view.SetBackgroundResource(resId);
            }
        }

        public new static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<View>(Name, x => new MvxViewBackgroundDrawableIdBinding(x)));
        }
    }
}

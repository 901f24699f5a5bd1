/*
 * Styles a Button from a bound bool registered as ButtonStyle. True gives a bold typeface and one
 * fixed text color; false gives the default typeface and another color. The same color also tints
 * the compound drawables, so an icon matches its text.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class ButtonStyleBinding : MvxAndroidTargetBinding
    {
        public ButtonStyleBinding(Button target) : base(target)
        {
        }

        public override Type TargetType => typeof(bool);

        protected override void SetValueImpl(object target, object value)
        {
            // Nothing changes unless the target is a Button and the value is a bool, so null and
            // other types are ignored.
            if (target is Button button && value is bool selected)
            {
                 button.Typeface = selected ? Typeface.DefaultBold : Typeface.Default;
                 var parsedColor = Color.ParseColor(selected ? "#000000" : "#a5a6a8");
                 var colorStateList = ColorStateList.ValueOf(parsedColor);
                 button.SetTextColor(colorStateList);
                 button.CompoundDrawableTintList = colorStateList;
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<Button>("ButtonStyle", view => new ButtonStyleBinding(view)));
        }
    }
}

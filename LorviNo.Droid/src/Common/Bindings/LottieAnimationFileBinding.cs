/*
 * Loads a Lottie animation into a LottieAnimationView from a JSON file in the app's assets, named
 * by a string bound under AnimationFile. SetValueImpl reads the file through AssetUtils and hands
 * its text to the view.
 */
using System;

using Android.App;

using Com.Airbnb.Lottie;

using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

using LorviNo.Droid.Utils;

namespace LorviNo.Droid.Common.Bindings
{
    public class LottieAnimationFileBinding : MvxAndroidTargetBinding
    {
        public new const string Name = "AnimationFile";

        public LottieAnimationFileBinding(LottieAnimationView target) : base(target)
        {
        }

        public override Type TargetType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            // A null target or value returns early, so the view keeps whatever animation it
            // already has.
            if (target == null || value == null)
            {
                return;
            }

            // The value is expected to be the asset file name; a non-string value becomes null
            // here.
            var filename = value as string;

            //NOT USING resources files as files available at run time

            string jsonContents = AssetUtils.GetAssetJsonString(Application.Context, filename);

            (target as LottieAnimationView).SetAnimationFromJson(jsonContents, target.ToString());
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<LottieAnimationView>(Name, view => new LottieAnimationFileBinding(view)));
        }
    }
}

/*
 * Moves a VideoView's playback position to a bound integer under the binding name VideoFrame;
 * Register adds the factory for VideoView.
 */
using System;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class VideoFrameBinding : MvxAndroidTargetBinding
    {
        public new const string Name = "VideoFrame";

        private readonly VideoView _view;

        public VideoFrameBinding(VideoView view) : base(view)
        {
            _view = view;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            // Null and non-integer values are ignored, since is int is false for both.
            if (!(value is int))
            {
                return;
            }

            var frame = (int)value;
            // VideoView.SeekTo takes milliseconds, so the bound number is a time offset: 1500
            // seeks to 1.5 seconds into the video.
            _view.SeekTo(frame);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<VideoView>(Name, view => new VideoFrameBinding(view)));
        }
    }
}

/*
 * Binding named "VideoPath" that passes a bound string path to a VideoView. Once the video is
 * prepared, it seeks to 1 ms. Null and non-string values are ignored. The Prepared handler is
 * attached in SubscribeToEvents and removed only when isDisposing is true.
 */
using System;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace LorviNo.Droid.Common.Bindings
{
    public class VideoPathBinding : MvxAndroidTargetBinding
    {
        public const string Name = "VideoPath";
        
        private readonly VideoView _view;
        
        public VideoPathBinding(VideoView view) : base(view)
        {
            _view = view;
        }
        
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override Type TargetType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            // Null and non-string values leave the current video as it is.
            if (!(value is string))
            {   
                return;
            }
            
            _view.SetVideoPath(value.ToString());
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // Prepared fires for each path that finishes preparing, so every new video is moved to
            // the same position.
            _view.Prepared += VideoViewOnPrepared;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.Prepared -= VideoViewOnPrepared;
            }

            base.Dispose(isDisposing);
        }

        private void VideoViewOnPrepared(object sender, EventArgs e)
        {
            // SeekTo takes milliseconds, so playback is positioned 1 ms into the video.
            int toPositon = 1;
            
            _view.SeekTo(toPositon);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry factory)
        {
            factory.RegisterFactory(new MvxCustomBindingFactory<VideoView>(Name,
                view => new VideoPathBinding(view)));
        }       
    }
}

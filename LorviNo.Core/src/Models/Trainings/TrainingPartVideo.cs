/*
 * Training part that plays a video and handles full screen together with screen orientation
 * through the MvvmCross messenger. It listens for device orientation messages from construction
 * until disposal. The full-screen command and orientation changes both publish a request to rotate
 * the screen. Five seconds after expanding, it marks itself completed, and completion publishes a
 * part-changed message.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services;


namespace LorviNo.Core.Models.Trainings
{
    public class TrainingPartVideo : TrainingPart, ITrainingTask
    {
        /// <summary>
        /// The messenger subscribes with a weak reference by default, so this token has to be kept
        /// for the subscription to stay alive. Disposing it ends the subscription.
        /// </summary>
        private readonly MvxSubscriptionToken _token;

        private bool _isFullScreen;

        private bool _isPlaying;
        private bool _isVideoVisible;


        public TrainingPartVideo(bool isExternal = false)
        {
            IsExternal = isExternal;

            OptionType = OptionType.WatchVideo;

            _token =
                ServicesLocation.Messenger.Subscribe<DeviceOrientationChangeRequestMessage>(OrientationChanged);
        }

        public bool IsExternal { get; private set; }

        public bool IsPlaying
        {
            get => _isPlaying;
            set
            {
                // Setters in this class return early when the value is unchanged, so no change
                // notification is raised.
                if (value == _isPlaying)
                {
                    return;
                }

                _isPlaying = value;
                OnPropertyChanged(nameof(IsPlaying));
            }
        }

        public bool IsFullScreen
        {
            get => _isFullScreen;
            set
            {
                if (_isFullScreen == value)
                {
                    return;
                }

                _isFullScreen = value;
                OnPropertyChanged(nameof(IsFullScreen));
            }
        }

        public string VideoPath { get; set; }

        public string Answer => IsCompleted.ToString();

        public int QuestionId { get; }

        public IMvxCommand FullScreenCommand =>
            new MvxCommand(FullScreenAction);

        public bool IsVideoVisible
        {
            get => _isVideoVisible;
            set
            {
                if (_isVideoVisible == value)
                {
                    return;
                }

                _isVideoVisible = value;
                OnPropertyChanged(nameof(IsVideoVisible));
            }
        }


        /// <summary>
        /// Toggles full screen and asks for landscape when entering it or portrait when leaving it.
        /// </summary>
        private void FullScreenAction()
        {
            IsFullScreen = !IsFullScreen;

            var orientation = IsFullScreen ? Orientation.Landscape : Orientation.Portrait;

            ServicesLocation.Messenger.Publish(
                new OrientationChangeRequestMessage(this, orientation));
        }

        private void OrientationChanged(DeviceOrientationChangeRequestMessage obj)
        {
            if (!IsVideoVisible)
            {
                return;
            }

            // Orientation messages are ignored while the video is hidden. Any orientation other
            // than portrait counts as full screen, and the same orientation is then requested
            // again through the messenger.
            IsFullScreen = obj.Orientation != Orientation.Portrait;

            ServicesLocation.Messenger.Publish(
                new OrientationChangeRequestMessage(this, obj.Orientation));
        }

        public override void OnCompleted()
        {
            base.OnCompleted();

            ServicesLocation.Messenger.Publish(new PartChangedMvxMessage(this));
        }

        protected override async void OnExpanded()
        {
            base.OnExpanded();

            // Completion comes from the elapsed time alone and does not depend on playback. Unlike
            // the text part, InputDisabled is not checked here.
            await Task.Delay(5000);

            IsCompleted = true;
        }


        /// <summary>
        /// Disposing the token here removes the orientation subscription together with this part.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            _token.Dispose();
        }
    }
}

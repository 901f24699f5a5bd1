/*
 * A video training part that tracks playback, visibility and full-screen state, and keeps full
 * screen in step with device orientation through the shared messenger. Toggling full screen
 * publishes an orientation request, and incoming device orientation messages are honored only
 * while the video is visible. Expanding the part marks it completed after a delay, and completion
 * publishes a part-changed message. The subscription taken in the constructor is released in
 * OnDispose.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Trainings
{
    [BackendCommand(Data.Models.CommandType.WatchVideo)]
    public class TaskCommandWatchVideo : TrainingPart<TaskCommandWatchVideoPresentationModel>, ITrainingTask, IReadOnlyCommand
    {
        private readonly MvxSubscriptionToken _token;

        public TaskCommandWatchVideo()
        {
            OptionType = OptionType.WatchVideo;
            // The token is kept for the part's lifetime and disposed in OnDispose, which ends the
            // subscription.
            _token = ServicesLocation.Messenger.Subscribe<DeviceOrientationChangeRequestMessage>(OrientationChanged);
        }

        public bool IsExternal => Model.IsExternal;
        
        private bool _isPlaying;

        public bool IsPlaying
        {
            get => _isPlaying;
            set
            {
                // The setters on this and the following flags skip notification when the value is
                // unchanged.
                if (value == _isPlaying) return;
                _isPlaying = value;
                OnPropertyChanged();
            }
        }

        private bool _isFullScreen;

        public bool IsFullScreen
        {
            get => _isFullScreen;
            set
            {
                if (_isFullScreen == value) return;
                _isFullScreen = value;
                OnPropertyChanged();
            }
        }

        public string VideoPath => Model.VideoUrl;

        public string Answer => IsCompleted.ToString();
        public int QuestionId { get; }

        /// <summary>
        /// A new command instance is created on every read of this property.
        /// </summary>
        public IMvxCommand FullScreenCommand => new MvxCommand(FullScreenAction);

        private bool _isVideoVisible;
        public bool IsVideoVisible
        {
            get => _isVideoVisible;
            set
            {
                if (_isVideoVisible == value) return;
                _isVideoVisible = value;
                OnPropertyChanged();
            }
        }

        private void FullScreenAction()
        {
            // Flips the flag first, then derives the request from it: full screen asks for
            // Landscape, otherwise Portrait.
            IsFullScreen = !IsFullScreen;

            var orientation = IsFullScreen ? Orientation.Landscape : Orientation.Portrait;
            ServicesLocation.Messenger.Publish(new OrientationChangeRequestMessage(this, orientation));
        }

        private void OrientationChanged(DeviceOrientationChangeRequestMessage obj)
        {
            // A hidden video ignores orientation messages, so only the visible video reacts.
            if (IsVideoVisible == false)
            {
                return;
            }
            // Any orientation other than Portrait counts as full screen, and that same orientation
            // is then re-published as a change request.
            IsFullScreen = ((obj.Orientation is Orientation.Portrait) == false);
            ServicesLocation.Messenger.Publish(new OrientationChangeRequestMessage(this, obj.Orientation));
        }

        public override void OnCompleted()
        {
            base.OnCompleted();
            // Tells listeners that this part changed, after the base completion logic has run.
            ServicesLocation.Messenger.Publish(new PartChangedMvxMessage(this));
        }
        
        protected override async void OnExpanded()
        {
            base.OnExpanded();
            // Fire-and-forget like the read-text part: completion is set 5000 ms after expansion,
            // and only if input is still enabled at that moment.
            await Task.Delay(5000);
            IsCompleted = InputDisabled is false;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _token.Dispose();
        }
    }
}

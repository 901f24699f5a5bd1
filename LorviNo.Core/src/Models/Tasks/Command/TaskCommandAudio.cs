/*
 * Audio task command that owns one audio File, added to Files at construction. It exposes record,
 * force-stop and play commands built over the injected audio service, timer and dialogs, and
 * tracks recording and playback flags for binding. Completion is recomputed on every
 * IsAudioRecording change. A running recording clears it. A stopped one counts as complete only
 * when a local file path exists and the recorded time lies within the model's minimum and maximum
 * length. Disposal runs the force-stop command before base cleanup.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services.Recording;
using LorviNo.Core.Services.Timer;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.File_Audio)]
    public class TaskCommandAudio : TaskFileCommand<TaskCommandAudioPresentationModel>
    {
        public TaskCommandAudio(IAudioService audioService, IUserDialogs userDialogs, ITimer timer)
        {
            OptionType = OptionType.Audio;

            _audioService = audioService;

            _userDialogs = userDialogs;

            _timer = timer;

            // The record builder is kept in a field because VerifyIsCompleted reads its
            // CurrentRecordTime. The force-stop and play commands get a new builder on every
            // property read.
            _recordAudioCommand = new RecordAudioCommandBuilder(this, _audioService, _userDialogs, _timer);

            // Created here rather than loaded, so AudioFile is never null for the life of the
            // command.
            AudioFile = new File { Type = FileType.Audio };
            Files.Add(AudioFile);
        }

        public File AudioFile { get; }

        private readonly IAudioService _audioService;

        private readonly IUserDialogs _userDialogs;

        private readonly ITimer _timer;

        private bool _isAudioRecording;

        private bool _isAudioPlaying;

        private int _audioLength;

        public int MinimumLength
        {
            get => Model.MinLength;
            set => Model.MinLength = value;
        }

        public int MaximumLength
        {
            get => Model.MaxLength;
            set => Model.MaxLength = value;
        }

        private RecordAudioCommandBuilder _recordAudioCommand;

        public override bool IsCompleted
        {
            get => base.IsCompleted;
            set
            {
                base.IsCompleted = value;
                // The record button label depends on completion, so it is refreshed whenever
                // completion changes.
                OnPropertyChanged(nameof(RecordButtonText));
            }
        }

        public override void InitBase(TaskCommandAudioPresentationModel model)
        {
            base.InitBase(model);

            // A restored task is marked complete only when a saved answer exists and the file is
            // uploaded. Otherwise completion stays as the base set it.
            if (string.IsNullOrEmpty(Model.Answer)) return;

            if (!IsUploaded) return;

            IsCompleted = true;
        }

        public string RecordButtonText
        {
            get
            {
                // While recording, the label is the stop text. When idle, it is the start text
                // before completion and the retry text after.
                if (!IsAudioRecording)
                    return !IsCompleted
                        ? Resources.UserInterface.AudioButton_RecStart
                        : Resources.UserInterface.TaskInfoButton_Video_Again;

                return Resources.UserInterface.AudioButton_RecStop;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public ICommand RecordAudioCommand => _recordAudioCommand.BuildCommand();

        [Newtonsoft.Json.JsonIgnore]
        public ICommand ForceStopAudioCommand => new ForceStopAudioCommandBuilder(
            this, _audioService, _timer)
            .BuildCommand();

        [Newtonsoft.Json.JsonIgnore]
        public ICommand PlayAudioCommand => new PlayAudioCommandBuilder(
            this, _audioService)
            .BuildCommand();

        public bool IsAudioPlaying
        {
            get => _isAudioPlaying;
            set
            {
                _isAudioPlaying = value;
                OnPropertyChanged(nameof(IsAudioPlaying));
            }
        }

        public bool IsAudioRecording
        {
            get => _isAudioRecording;
            set
            {
                _isAudioRecording = value;
                // Completion is updated before the notifications, so RecordButtonText is read with
                // the new completion state.
                VerifyIsCompleted();
                OnPropertyChanged(nameof(IsAudioRecording));
                OnPropertyChanged(nameof(RecordButtonText));
            }
        }

        public int AudioLength
        {
            get => _audioLength;
            set
            {
                _audioLength = value;
                OnPropertyChanged(nameof(AudioTimer));
            }
        }

        public string AudioTimer => FormatAsRecordingTime(AudioLength);

        private string FormatAsRecordingTime(int time)
        {
            // Whole-second split. For example, 125 gives 2 minutes and 5 seconds, formatted as
            // "02:05".
            var minutes = time / 60;
            var seconds = time - minutes * 60;

            return $"{minutes:00}:{seconds:00}";
        }

        private void VerifyIsCompleted()
        {
            if (_isAudioRecording)
            {
                IsCompleted = false;
                return;
            }

            // The cast drops the fraction. With a maximum of 30, a 30.9 s recording becomes 30 and
            // passes the 30.5 bound, while 31.0 becomes 31 and fails.
            var currentRecordTime = (int)_recordAudioCommand.CurrentRecordTime;
            if (!string.IsNullOrEmpty(AudioFile?.FileLocalPath) && currentRecordTime <= MaximumLength + 0.5f && currentRecordTime >= MinimumLength)
            {
                IsCompleted = true;
                return;
            }

            IsCompleted = false;
        }

        public override void OnParentViewModelPaused()
        {
            base.OnParentViewModelPaused();
        }

        protected override void OnDispose()
        {
            // Stops any active recording or playback before the base releases its resources.
            ForceStopAudioCommand.Execute(null);
            base.OnDispose();
        }
    }
}

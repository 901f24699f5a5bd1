/*
 * A video step that creates its own `VideoFile` in the constructor and adds it to the `Files` list
 * inherited from the file-command base. Recording is delegated to a `RecordVideoCommandBuilder`
 * using the video service, and fullscreen playback goes straight to the service. `InitBase`
 * restores an earlier answer, read as a JSON list of URLs, by adding a second, already uploaded
 * file for the first entry. The length limits are read from and written to the typed `Model`.
 */
using MvvmCross;
using MvvmCross.Commands;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Recording;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(Data.Models.CommandType.TaskCommandVideo)]
    public class TaskCommandVideo : TaskFileCommand<Command.PresentationModels.TaskCommandAudioPresentationModel>
    {
        private readonly IVideoService _videoService;
        private bool _videoPreviewVisible;
        private bool _videoPlaying;

        public TaskCommandVideo()
        {
            OptionType = Models.Tasks.OptionType.Video;
            this._videoService = Mvx.IoCProvider.Resolve<IVideoService>();
            VideoPreviewVisible = false;
            // Base constructors run first, so `Files` exists here and `VideoFile` is always the
            // first entry in it.
            VideoFile = new File()
            {
                Type = FileType.Video,
            };

            Files.Add(VideoFile);
        }

        public File VideoFile { get; }

        [JsonIgnore]
        public ICommand RecordVideoCommand
        {
            get
            {
                // Each read builds a new builder and a new command.
                RecordVideoCommandBuilder builder = new RecordVideoCommandBuilder(this, _videoService);
                return builder.BuildCommand();
            }
        }

        [JsonIgnore]
        public ICommand PlayFullscreenVideoCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Plays from `VideoFile`'s local path, not from a URL.
                    _videoService.PlayVideo(VideoFile.FileLocalPath);
                });
            }
        }

        [JsonIgnore]
        public ICommand PlayVideoCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Only sets the flag; starting playback is left to whatever observes
                    // `VideoPlaying`.
                    VideoPlaying = true;
                });
            }
        }

        public string ButtonTitle
        {
            get
            {
                // `ButtonTitle` has no setter, so `RaiseStateChanged` is what tells bindings to
                // re-read it after the preview visibility changes.
                return VideoPreviewVisible ? UserInterface.TaskInfoButton_Video_Again : UserInterface.TaskInfoButton_Video;
            }
        }

        public bool VideoPlaying
        {
            get { return _videoPlaying; }
            set
            {
                if (value == _videoPlaying)
                {
                    return;
                }

                _videoPlaying = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No equality check: every assignment raises a notification.
        /// </summary>
        public bool VideoPreviewVisible
        {
            get { return _videoPreviewVisible; }
            set
            {
                _videoPreviewVisible = value;
                OnPropertyChanged();
            }
        }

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

        public void RaiseStateChanged()
        {
            OnPropertyChanged(nameof(ButtonTitle));
        }

        public override void InitBase(Command.PresentationModels.TaskCommandAudioPresentationModel model)
        {
            base.InitBase(model);
            // With no stored answer, only the empty `VideoFile` remains in `Files`.
            if (Model.Answer == null)
            {
                return;
            }
            // The answer is read as a JSON array of strings and only the first entry is used.
            // Example: ["a.mp4"] adds one remote file, "[]" gives null and returns, and text that
            // is not JSON makes `DeserializeObject` throw.
            var answer = JsonConvert.DeserializeObject<List<string>>(Model.Answer)?.FirstOrDefault();

            if (answer == null)
            {
                return;
            }

            Files.Add(new File
            {
                Type = FileType.Video,
                FileUrl = answer,
                IsUploaded = true
            });

        }
    }
}

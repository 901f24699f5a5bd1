/*
 * Records microphone audio into AAC-encoded MPEG-4 files under LorviNo/Audio on external storage,
 * and plays audio files while showing a horizontal progress dialog. Recording is a StartRecorder /
 * StopRecorder pair: StopRecorder hands back the file descriptor that StartRecorder filled in.
 * Playback shares the player, the dialog and the timer: StartPlayerAsync attaches handlers, and
 * the timer ticks every UpdateInterval to move the bar. Playback ends through completion, player
 * error, dialog cancel or StopPlayer, and each of these paths detaches the handlers through
 * UnsubscribeFromEvents.
 */
using Android.Media;
using System;
using Java.IO;
using Android.Content;
using LorviNo.Core.Interfaces;
using System.IO;
using System.Threading.Tasks;
using String = System.String;
using Android.App;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Services.Recording;
using LorviNo.Core.Services.Timer;
using TimeSpan = System.TimeSpan;
using FileFileInfo = System.IO.FileInfo;
using File = Java.IO.File;
using TaskCommandFile = LorviNo.Core.Models.Tasks.Command.File;
using AEnvironment = Android.OS.Environment;

namespace LorviNo.Droid.Services.Recording
{
    /// <summary>
    /// Droid audio service.
    /// </summary>
    public class DroidAudioService : IAudioService
    {
        /// <summary>
        /// Milliseconds between progress refreshes, also the pause before the dialog is dismissed
        /// on completion.
        /// </summary>
        private const int UpdateInterval = 500;

        /// <summary>
        /// Supplies the activity that the progress dialog is created on.
        /// </summary>
        private readonly IMvxAndroidCurrentTopActivity _androidCurrentTopActivity;

        private readonly ITimer _timer;

        private MediaRecorder _recorder;

        private MediaPlayer _player;

        private ProgressDialog _progressDialog;

        private TimeSpan _maxTime;

        private TimeSpan _currentTime;

        private string _maxTimeString;

        /// <summary>
        /// Descriptor of the file currently being recorded; StopRecorder returns this same object.
        /// </summary>
        private TaskCommandFile _audioFile;

        public DroidAudioService(IMvxAndroidCurrentTopActivity androidCurrentTopActivity)
        {
            _androidCurrentTopActivity = androidCurrentTopActivity;

            // The timer is resolved from the MvvmCross IoC provider; its Tick drives the progress
            // updates.
            _timer = MvvmCross.Mvx.IoCProvider.Resolve<ITimer>();
        }

        /// <summary>
        /// Gets the object passed when the recording was started.
        /// </summary>
        public object RecordingObject { get; private set; }

        /// <summary>
        /// Becomes true only after Start succeeds, and StopRecorder sets it back to false.
        /// </summary>
        public bool IsRecording { get; private set; }

        /// <summary>
        /// Gets a value indicating whether playing is active.
        /// </summary>
        public bool IsPlaying => _player?.IsPlaying ?? false;

        /// <summary>
        /// Starts Audio recording.
        /// </summary>
        public void StartRecorder(object recordingObject)
        {
            try
            {
                // The file descriptor is built before recording starts; if anything below throws,
                // the exception is logged, the recorder released, and IsRecording stays false.
                _audioFile = new TaskCommandFile();
                _audioFile.Type = Core.Models.Tasks.Command.FileType.Audio;

                var audioFile = new File(AEnvironment.ExternalStorageDirectory, "LorviNo/Audio");
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(audioFile.AbsolutePath);

                // CreateTempFile creates an empty file named from the prefix plus generated
                // characters and the ".mp4" suffix; the recorder then writes into it.
                var recordedFile = File.CreateTempFile("AUD_" + Guid.NewGuid(), ".mp4", audioFile);

                _audioFile.FileName = recordedFile.Name;
                _audioFile.FileLocalPath = recordedFile.AbsolutePath;

                // Reset returns a kept recorder to its initial state so the configuration calls
                // below can be repeated.
                if (_recorder == null)
                {
                    _recorder = new MediaRecorder();
                }
                else
                {
                    _recorder.Reset();
                }

                // MediaRecorder needs this order (source, output format, encoder, output file,
                // Prepare, Start); calling them out of order throws IllegalStateException.
                _recorder.SetAudioSource(AudioSource.Mic);
                _recorder.SetOutputFormat(OutputFormat.Mpeg4);
                _recorder.SetAudioEncoder(AudioEncoder.Aac);
                _recorder.SetOutputFile(_audioFile.FileLocalPath);

                _recorder.Prepare();
                _recorder.Start();

                IsRecording = true;
                RecordingObject = recordingObject;
            }
            catch (Exception ex)
            {
                System.Console.Out.WriteLine(ex.StackTrace);

                _recorder?.Release();
                _recorder = null;
            }
        }

        /// <summary>
        /// Stops the Audio recording.
        /// </summary>
        public TaskCommandFile StopRecorder()
        {
            // A null recorder means recording was never started or a failed start already released
            // it.
            if (_recorder == null)
            {
                return null;
            }

            // Stop throws if the recorder was never started successfully; StartRecorder releases
            // the recorder when it catches an exception.
            _recorder.Stop();
            // The recorder is released rather than kept, so the next StartRecorder builds a new
            // one.
            _recorder.Release();
            _recorder = null;

            IsRecording = false;
            RecordingObject = null;

            return _audioFile;
        }

        public async Task StartPlayerAsync(string filePath)
        {
            try
            {
                // Reset puts a kept player back in the idle state, so it can take a new data
                // source.
                if (_player == null)
                {
                    _player = new MediaPlayer();
                }
                else
                {
                    _player.Reset();
                }

                // The dialog is created once and reused; a replay only resets its progress to
                // zero.
                if (_progressDialog == null)
                {
                    SetUpProgressDialog();
                }
                else
                {
                    _progressDialog.Progress = 0;
                }

                var audioFile = new File(filePath);
                var fileInputStream = new FileInputStream(audioFile);

                // Handlers are added on every play and removed by UnsubscribeFromEvents on
                // completion, error, cancel or StopPlayer.
                _progressDialog.CancelEvent += ProgressDialogOnCancelEvent;

                _player.Completion += PlayerOnCompletion;
                _player.Error += PlayerOnError;

                // The data source is set before Prepare, and Prepare runs synchronously before
                // Start, as MediaPlayer's state machine requires.
                await _player.SetDataSourceAsync(fileInputStream.FD);
                _progressDialog.Show();
                _player.Prepare();
                _player.Start();

                _currentTime = TimeSpan.FromMilliseconds(0);
                // Duration is in milliseconds; for example 95000 ms becomes "01:35".
                _maxTime = TimeSpan.FromMilliseconds(_player.Duration);

                // TimeSpan.Minutes is only the 0–59 component, so any hours are not shown.
                _maxTimeString = String.Format("{0:00}:{1:00}", _maxTime.Minutes, _maxTime.Seconds);

                _timer.Tick += TimerOnTick;
                _timer.Start(TimeSpan.FromMilliseconds(UpdateInterval));
            }
            catch (Exception ex)
            {
                System.Console.Out.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// On error the handlers are detached, but the dialog stays open and the player is not
        /// released.
        /// </summary>
        private void PlayerOnError(object sender, MediaPlayer.ErrorEventArgs errorEventArgs)
        {
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect, so this can run twice in one
        /// playback, as it does when a cancel leads into StopPlayer.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (_progressDialog != null)
            {
                _progressDialog.CancelEvent -= ProgressDialogOnCancelEvent;
            }

            if (_player != null)
            {
                _player.Completion -= PlayerOnCompletion;
                _player.Error -= PlayerOnError;
            }

            _timer.Tick -= TimerOnTick;
        }

        private void SetUpProgressDialog()
        {
            // The dialog is bound to whichever activity is on top when it is first created, and it
            // keeps that activity on reuse.
            _progressDialog = new ProgressDialog(_androidCurrentTopActivity.Activity,
                Resource.Style.ProgressDialogTheme);

            _progressDialog.Indeterminate = false;

            _progressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);

            // Null formats hide the default percent and "n/max" labels until UpdateProgressDialog
            // sets its own text.
            _progressDialog.SetProgressPercentFormat(null);
            _progressDialog.SetProgressNumberFormat(null);

            // Cancelable lets the user dismiss the dialog, which raises CancelEvent and stops
            // playback.
            _progressDialog.SetCancelable(true);
        }

        private void TimerOnTick()
        {
            UpdateProgressDialog(_player.CurrentPosition);
        }

        private void UpdateProgressDialog(int progress)
        {
            if (_progressDialog == null)
            {
                return;
            }

            // Multiplying before dividing keeps the integer precision: position 47500 of 95000 ms
            // gives 100 * 47500 / 95000 = 50.
            _progressDialog.Progress = 100 * progress / _player.Duration;

            _currentTime = TimeSpan.FromMilliseconds(progress);

            // Produces text such as "00:47 / 01:35".
            var format = String.Format("{0:00}:{1:00} / {2}", _currentTime.Minutes, _currentTime.Seconds, _maxTimeString);

            _progressDialog.SetProgressNumberFormat(format);
        }

        private async void PlayerOnCompletion(object sender, EventArgs eventArgs)
        {
            // Forces the bar to 100% and the final time, so the finished state stays visible for
            // one UpdateInterval before the dialog closes.
            UpdateProgressDialog(_player.Duration);

            await Task.Delay(UpdateInterval);

            UnsubscribeFromEvents();

            // The dialog is dismissed but kept for reuse, and the player is not released here.
            _progressDialog.Dismiss();
        }

        private void ProgressDialogOnCancelEvent(object sender, EventArgs eventArgs)
        {
            UnsubscribeFromEvents();

            StopPlayer();
        }

        /// <summary>
        /// Stops the player.
        /// </summary>
        public void StopPlayer()
        {
            // With no player there is nothing to stop or release.
            if (_player == null)
            {
                return;
            }

            UnsubscribeFromEvents();

            // Stop is only called while playing; Release runs in either case.
            if (_player.IsPlaying)
            {
                _player.Stop();
            }

            _player?.Release();
            // Clearing the field makes the next StartPlayerAsync create a fresh player.
            _player = null;
        }
    }
}

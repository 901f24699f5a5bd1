/*
 * Toggles audio recording for an audio step once microphone and storage permission are granted. A
 * static field tracks the recording step across all builder instances, so starting here can
 * force-stop another step's recording after the user confirms. A 100 ms timer counts elapsed time,
 * and on a manual stop the length is checked against the step's minimum and maximum, where a
 * maximum of zero means no limit.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System;
	using System.Threading.Tasks;
	using Acr.UserDialogs;
	using Base;
	using Interfaces;
	using Models.Tasks.Command;
	using MvvmCross;
	using Plugin.Permissions;
	using Plugin.Permissions.Abstractions;
	using Resources;
	using Services.Recording;
	using Services.Timer;

	public class RecordAudioCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommandAudio _taskCommandAudio;
		private readonly IAudioService _audioService;
		private readonly IUserDialogs _userDialogs;
		private readonly ITimer _timer;

		private float _currentRecordingTime;
		private readonly TimeSpan _tickDuration;

		/// <summary>
		/// Shared by every instance, so it names the step whose recording was last started by any
		/// builder.
		/// </summary>
		private static TaskCommandAudio _currentRecordingTask;

		public float CurrentRecordTime => _currentRecordingTime;

		public RecordAudioCommandBuilder(
			TaskCommandAudio taskCommandAudio,
			IAudioService audioService,
			IUserDialogs userDialogs,
			ITimer timer)
		{
			_taskCommandAudio = taskCommandAudio;
			_audioService = audioService;
			_userDialogs = userDialogs;
			_timer = timer;
			_tickDuration = TimeSpan.FromMilliseconds(100);
		}

		protected override async Task ExecuteCommandAction()
		{
			var permissionsResult = await CrossPermissions.Current.RequestPermissionsAsync(
				new[] { Permission.Microphone, Permission.Storage });

			if (permissionsResult[Permission.Microphone] != PermissionStatus.Granted ||
				permissionsResult[Permission.Storage] != PermissionStatus.Granted)
			{
				return;
			}

			if (_audioService.IsRecording && _audioService.RecordingObject == _taskCommandAudio)
			{
				// A stop keeps the file only inside the allowed range; for example, with minimum 3
				// and maximum 10 a 5.0 second take is kept, while a 2.0 second take drops the file
				// and shows the error.
				if (_currentRecordingTime >= _taskCommandAudio.MinimumLength && 
					(_taskCommandAudio.MaximumLength == 0 || _currentRecordingTime <= _taskCommandAudio.MaximumLength))
				{
					StopRecordingTask();
				}
				else
				{
					StopRecordingTask(true);

					await ShowErrorDialog();
				}
			}
			else if (_audioService.IsRecording && _audioService.RecordingObject != _taskCommandAudio)
			{
				var confirm = new ConfirmConfig
				{
					AndroidStyleId = Mvx.IoCProvider
						.Resolve<IResourceHelper>()
						.TaskInProgressConfirmDialogStyle,
					Title = null,
					Message = UserInterface.Dialog_Audio_StopRec2,
					OkText = UserInterface.Yes,
					CancelText = UserInterface.No
				};
				var result = await _userDialogs.ConfirmAsync(confirm);

				if (result)
				{
					if (_currentRecordingTask != null)
					{
						// The other step's force-stop command ends its recording before this step
						// starts a new one.
						_currentRecordingTask.ForceStopAudioCommand.Execute(null);
						_currentRecordingTask = null;
					}

					StartRecordingTask();
				}
			}
			else if (!string.IsNullOrEmpty(_taskCommandAudio.AudioFile.FileLocalPath))
			{
				var confirm = new ConfirmConfig
				{
					AndroidStyleId = Mvx.IoCProvider
						.Resolve<IResourceHelper>()
						.TaskInProgressConfirmDialogStyle,
					Title = null,
					Message = UserInterface.Dialog_Audio_RecordAgain,
					OkText = UserInterface.Yes,
					CancelText = UserInterface.No
				};
				var result = await _userDialogs.ConfirmAsync(confirm);

				if (result)
				{
					StartRecordingTask();
				}
			}
			else
			{
				StartRecordingTask();
			}
		}

		private Task ShowErrorDialog()
		{
			return _userDialogs.AlertAsync(new AlertConfig
			{
				AndroidStyleId = Mvx.IoCProvider
					.Resolve<IResourceHelper>()
					.TaskInProgressConfirmDialogStyle,
				Message = string.Format(
					UserInterface.WrongAudioRecordingTime,
					_taskCommandAudio.MinimumLength,
					_taskCommandAudio.MaximumLength),
				OkText = UserInterface.Dialog_Ok
			});
		}

		private void StopRecordingTask(bool dropAudio = false)
		{
			var audioFile = _audioService.StopRecorder();

			// A dropped take leaves the previous file details untouched.
			if (!dropAudio && audioFile != null)
			{
				_taskCommandAudio.AudioFile.FileName = audioFile.FileName;
				_taskCommandAudio.AudioFile.FileLocalPath = audioFile.FileLocalPath;
			}

			_taskCommandAudio.IsAudioRecording = false;

			_timer.Stop();
			// This unsubscribe matches the subscription in StartRecordingTask, so repeated starts
			// do not stack handlers.
			_timer.Tick -= TimerOnTick;
		}

		private void StartRecordingTask()
		{
			_currentRecordingTime = 0f;
			_taskCommandAudio.AudioLength = 0;
			_taskCommandAudio.IsAudioRecording = true;

			_audioService.StartRecorder(_taskCommandAudio);
			_currentRecordingTask = _taskCommandAudio;

			_timer.Tick += TimerOnTick;
			_timer.Start(_tickDuration);
		}

		private void TimerOnTick()
		{
			// Each tick adds 0.1 seconds to match the 100 ms tick duration, and the length shown
			// is truncated to whole seconds.
			_currentRecordingTime += .1f;
			_taskCommandAudio.AudioLength = (int)_currentRecordingTime;

			// The auto-stop waits 0.2 seconds past the maximum: with a maximum of 10 it fires on
			// the first tick above 10.2, keeps the take, and starts the error dialog without
			// awaiting it.
			if (_taskCommandAudio.MaximumLength != 0 &&
				_currentRecordingTime > _taskCommandAudio.MaximumLength + .2f)
			{
				StopRecordingTask();
				ShowErrorDialog();
			}
		}
	}
}

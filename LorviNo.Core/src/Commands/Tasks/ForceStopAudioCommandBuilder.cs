/*
 * Stops whatever recording or playback an audio step has going, resets the step's recording and
 * playing flags, and stops and disposes the timer it was given, if there is one.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks.Command;
	using MvvmCross.Base;
	using Services.Recording;
	using Services.Timer;

	public class ForceStopAudioCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommandAudio _taskCommandAudio;
		private readonly IAudioService _audioService;
		private readonly ITimer _timer;

		public ForceStopAudioCommandBuilder(TaskCommandAudio taskCommandAudio, IAudioService audioService, ITimer timer)
		{
			_taskCommandAudio = taskCommandAudio;
			_audioService = audioService;
			_timer = timer;
		}

		protected override Task ExecuteCommandAction()
		{
			if (_taskCommandAudio.IsAudioRecording)
			{
				_audioService.StopRecorder();
			}

			if (_taskCommandAudio.IsAudioPlaying)
			{
				_audioService.StopPlayer();
			}

			// The flags are cleared even when neither branch above ran, so the step ends idle
			// either way.
			_taskCommandAudio.IsAudioRecording = false;
			_taskCommandAudio.IsAudioPlaying = false;

			// A null timer is allowed, and the flags are already reset before this early return.
			if (_timer == null)
			{
				return Task.FromResult(this);
			}

			_timer.Stop();
			_timer.DisposeIfDisposable();

			return Task.FromResult(this);
		}
	}
}

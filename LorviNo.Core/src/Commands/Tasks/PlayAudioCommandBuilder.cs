/*
 * Toggles playback of an audio step's recorded file: it starts the player when the service is idle
 * and stops it otherwise.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks.Command;
	using Services.Recording;

	public class PlayAudioCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommandAudio _taskCommandAudio;
		private readonly IAudioService _audioService;

		public PlayAudioCommandBuilder(
			TaskCommandAudio taskCommandAudio,
			IAudioService audioService)
		{
			_taskCommandAudio = taskCommandAudio;
			_audioService = audioService;
		}

		protected override async Task ExecuteCommandAction()
		{
			if (!_audioService.IsPlaying)
			{
				await _audioService.StartPlayerAsync(_taskCommandAudio.AudioFile.FileLocalPath);
			}
			else
			{
				_audioService.StopPlayer();
			}

			// The flag is read back from the service rather than assumed, so a start that did not
			// take leaves the step marked as not playing.
			_taskCommandAudio.IsAudioPlaying = _audioService.IsPlaying;
		}
	}
}

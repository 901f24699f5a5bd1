/*
 * Records a video for a video step once camera and storage permission are granted, passes the
 * step's length limits to the video service, and stores the returned file on the step.
 */
namespace LorviNo.Core.Commands.Tasks
{
	using System.Threading.Tasks;
	using Base;
	using Models.Tasks.Command;
	using Plugin.Permissions;
	using Plugin.Permissions.Abstractions;
	using Services.Recording;

	public class RecordVideoCommandBuilder : AsyncGuardedCommandBuilder
	{
		private readonly TaskCommandVideo _taskCommandVideo;
		private readonly IVideoService _videoService;

		public RecordVideoCommandBuilder(TaskCommandVideo taskCommandVideo, IVideoService videoService)
		{
			_taskCommandVideo = taskCommandVideo;
			_videoService = videoService;
		}

		protected override async Task ExecuteCommandAction()
		{
			var permissionsResult = await CrossPermissions.Current.RequestPermissionsAsync(
				new[] { Permission.Camera, Permission.Storage });

			if (permissionsResult[Permission.Camera] == PermissionStatus.Granted &&
				permissionsResult[Permission.Storage] == PermissionStatus.Granted)
			{
				var videoFile = await _videoService.RecordVideo(
					_taskCommandVideo.MinimumLength,
					_taskCommandVideo.MaximumLength);

				// A null result leaves the step's file and completion as they were.
				if (videoFile == null)
				{
					return;
				}

				_taskCommandVideo.VideoFile.FileName = videoFile.FileName;
				_taskCommandVideo.VideoFile.FileLocalPath = videoFile.FileLocalPath;
				_taskCommandVideo.RaiseStateChanged();

				// The step is marked complete and its preview is shown only when the stored file
				// has a local path.
				if (string.IsNullOrEmpty(_taskCommandVideo.VideoFile?.FileLocalPath))
				{
					return;
				}

				_taskCommandVideo.IsCompleted = true;
				_taskCommandVideo.VideoPreviewVisible = true;
			}
		}
	}
}

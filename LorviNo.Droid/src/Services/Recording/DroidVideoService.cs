/*
 * Plays videos through any installed viewer and records videos with the system camera app.
 * Recording passes the camera app a FileProvider URI for a temp file under LorviNo/Videos.
 * RecordVideo waits on a completion source that OnActivityResult completes, so the hosting
 * activity has to forward its activity results here. When a maximum length is given, the recorded
 * duration in seconds is checked against the bounds. A video outside the bounds produces an alert
 * and a null result.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.Provider;
using AndroidX.Core.Content;
using System;
using System.IO;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Interfaces;
using LorviNo.Droid.Converters;
using LorviNo.Core.Services.Recording;
using Uri = Android.Net.Uri;
using Resource = LorviNo.Core.Resources;
using AApplication = Android.App.Application;
using TaskCommandFile = LorviNo.Core.Models.Tasks.Command.File;
using AEnvironment = Android.OS.Environment;

namespace LorviNo.Droid.Services.Recording
{
    /// <summary>
    /// Droid video service.
    /// </summary>
    public class DroidVideoService : IVideoService
    {
        /// <summary>
        /// Request code that marks the capture result; OnActivityResult ignores any other code.
        /// </summary>
        private const int RequestVideoCapture = 4456;
        private readonly IMvxAndroidCurrentTopActivity _androidCurrentTopActivity;
        private readonly ImageNameToPathConverter _converter;

        private readonly IUserDialogs _userDialogs;

        /// <summary>
        /// Recreated for each recording and completed by OnActivityResult.
        /// </summary>
        private TaskCompletionSource<bool> _recordVideoCompletionSource;

        public DroidVideoService(IMvxAndroidCurrentTopActivity androidCurrentTopActivity, IUserDialogs userDialogs)
        {
            _androidCurrentTopActivity = androidCurrentTopActivity;

            _userDialogs = userDialogs;

            _converter = new ImageNameToPathConverter();
        }

        /// <summary>
        /// Playes the video.
        /// </summary>
        /// <param name="path">Path.</param>
        public void PlayVideo(string path)
        {
            var intent = new Intent(Intent.ActionView).SetDataAndType(Uri.Parse(path), "video/*")
                .AddFlags(ActivityFlags.GrantReadUriPermission);

            _androidCurrentTopActivity.Activity.StartActivity(intent);
        }

        /// <summary>
        /// Lengths are in seconds; minLength is only checked when maxLength is positive, and a null
        /// result means no capture app, a cancel, or a length out of range.
        /// </summary>
        public async Task<TaskCommandFile> RecordVideo(int minLength = 0, int maxLength = 0)
        {
            var videoFile = new TaskCommandFile
            {
                Type = Core.Models.Tasks.Command.FileType.Video
            };

            var androidFile = new Java.IO.File(AEnvironment.ExternalStorageDirectory, "LorviNo/Videos");
            Directory.CreateDirectory(androidFile.AbsolutePath);

            // The file exists before capture starts, and the camera app writes into it through the
            // URI below.
            var videoMediaFile = Java.IO.File.CreateTempFile("VID_" + Guid.NewGuid(), ".mp4", androidFile);

            videoFile.FileName = videoMediaFile.Name;

            // The authority must match a FileProvider declared for the app under the package name
            // plus ".provider".
            var imageUri = FileProvider.GetUriForFile(_androidCurrentTopActivity.Activity,
                Android.App.Application.Context.PackageName + ".provider",
                videoMediaFile);

            var intent = new Intent(MediaStore.ActionVideoCapture);

            intent.PutExtra(MediaStore.ExtraOutput, imageUri);

            // The capture app receives the duration limit only when a positive maximum is given.
            if (maxLength > 0)
            {
                intent.PutExtra(MediaStore.ExtraDurationLimit, maxLength);
            }

            if (intent.ResolveActivity(_androidCurrentTopActivity.Activity.PackageManager) == null)
            {
                return null;
            }

            _androidCurrentTopActivity.Activity.StartActivityForResult(intent,
                RequestVideoCapture);

            // Awaits true for Result.Ok or false for Result.Canceled from OnActivityResult.
            _recordVideoCompletionSource = new TaskCompletionSource<bool>();
            var success = await _recordVideoCompletionSource.Task;

            if (!success)
            {
                return null;
            }

            if (maxLength <= 0)
            {
                videoFile.FileLocalPath = videoMediaFile.AbsolutePath;
                return videoFile;
            }
            
            var length = GetVideoDurationInSeconds(videoMediaFile.AbsolutePath);
            // Both bounds are inclusive: with min 5 and max 30, a 12 s video passes, while 3 s and
            // 31 s fail.
            if (length <= maxLength && length >= minLength)
            {
                videoFile.FileLocalPath = videoMediaFile.AbsolutePath;
                return videoFile;
            }

            // The alert message is formatted with the minimum and the maximum length.
            await _userDialogs.AlertAsync(new AlertConfig
            {
                AndroidStyleId = MvvmCross.Mvx.IoCProvider.Resolve<IResourceHelper>()
                    .TaskInProgressConfirmDialogStyle,
                Message = String.Format(LorviNo.Core.Resources.UserInterface.WrongVideoRecordingTime,
                    minLength,
                    maxLength),
                OkText = LorviNo.Core.Resources.UserInterface.Dialog_Ok
            });

            return null;
        }

        /// <summary>
        /// Result codes other than Ok and Canceled leave the awaiting RecordVideo pending.
        /// </summary>
        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != RequestVideoCapture)
            {
                return;
            }

            if (resultCode == Result.Ok)
            {
                _recordVideoCompletionSource?.SetResult(true);
                return;
            }

            if (resultCode == Result.Canceled)
            {
                _recordVideoCompletionSource?.SetResult(false);
            }
        }

        /// <summary>
        /// The duration metadata is in milliseconds and integer division truncates, so 12900 ms
        /// becomes 12 s.
        /// </summary>
        private static int GetVideoDurationInSeconds(string absolutePath)
        {
            using (var retriever = new MediaMetadataRetriever())
            {
                retriever.SetDataSource(absolutePath);
                var duration = long.Parse(retriever.ExtractMetadata(MetadataKey.Duration));
                retriever.Release();
                
                return (int)(duration / 1000);
            }
        }
    }
}

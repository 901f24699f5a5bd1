/*
 * Camera screen that hands a taken photo back to whoever navigated here through the
 * TaskCompletionSource received in Prepare. Prepare must run first, since every exit path
 * completes that source. PhotoTaken stores the stream and, depending on InstanceConfig, shows a
 * preview or accepts at once. AcceptPhoto completes the source with the stream and closes.
 * CancelPhoto discards it and leaves the source pending for another shot, and ExitWithError
 * completes it with null after a non-cancellable prompt.
 */
using Acr.UserDialogs;
using MvvmCross.Plugin.File;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Camera {
    public class CustomCameraViewModel : BaseApplicationMvxViewModel<CustomCameraNavigationData> {
        public float HorizontalMargin { get; private set; }

        public float VerticalMargin { get; private set; }

        private readonly IMvxFileStoreAsync _fileStoreAsync;
        private readonly IUserDialogs _userDialogs;

        private TaskCompletionSource<Stream> _completionSource;
        private Stream _takenPhoto;
        private bool _previewVisible;

        public CustomCameraViewModel(IMvxFileStoreAsync fileStoreAsync, IUserDialogs userDialogs) {
            _fileStoreAsync = fileStoreAsync;
            _userDialogs = userDialogs;
        }

        public async Task ExitWithError() {
            var config = new PromptConfig();
            config.SetTitle(UserInterface.ErrorOccured);
            config.SetText(UserInterface.Camera_Reset_Error);
            config.SetCancellable(false);
            // TrySetResult returns false without throwing when the source was already completed,
            // so the null result is safe after an earlier accept.
            config.SetAction(async (obj) => {
                _completionSource.TrySetResult(null);
                await Close();
            });

            await _userDialogs.PromptAsync(config);
        }

        public void PhotoTaken(Stream photoStream) {
            if (photoStream == null) {
                CloseCommand.Execute();
            }

            _takenPhoto = photoStream;
            // The preview is shown only for the custom camera in non-fast mode. In fast mode the
            // photo is accepted immediately without a preview.
            PreviewVisible = InstanceConfig.Current.UsesCustomCamera && !InstanceConfig.Current.UsesFastCustomCamera;
            if (InstanceConfig.Current.UsesFastCustomCamera) {
                AcceptPhoto.Execute(null);
            }
        }

        #region ViewModel properties

        /// <summary>
        /// Each access creates a new command; discarding the photo leaves the completion source
        /// pending so the user can shoot again.
        /// </summary>
        public ICommand CancelPhoto => new MvxExceptionGuardedCommand(() => {
            if (_takenPhoto != null) {
                _takenPhoto.Dispose();
            }
            _takenPhoto = null;

            PreviewVisible = false;
        });

        public ICommand AcceptPhoto => new MvxExceptionGuardedCommand(async () => {
            // The awaiting caller receives the stream itself and takes over its disposal.
            _completionSource.SetResult(_takenPhoto);
            await Close();
        });

        public override void Prepare(CustomCameraNavigationData parameter) {
            base.Prepare(parameter);

            _completionSource = parameter.CompletionSource;
            HorizontalMargin = parameter.HorizontalMargin;
            VerticalMargin = parameter.VerticalMargin;
        }

        public bool PreviewVisible {
            get => _previewVisible;
            set => SetProperty(ref _previewVisible, value);
        }

        #endregion ViewModel properties
    }
}

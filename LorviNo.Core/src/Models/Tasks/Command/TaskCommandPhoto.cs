/*
 * Runs a photo task: it captures pictures with the camera, stores them locally, shows thumbnails
 * and decides completion from minimum and maximum counts. TakePhotoCommand checks permissions,
 * takes a picture through the picture chooser, writes it to the file store and adds a File to
 * Files. The Files CollectionChanged handler then builds the TakenPhoto thumbnail, clears the
 * example photos and updates the button text. RemovePhoto undoes both lists and restores the
 * examples once none are left. InitBase restores uploaded photos from the JSON answer through the
 * same handler, while _doubleClickLock keeps one capture in flight at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using MvvmCross.Logging;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.PictureChooser;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Models.Commands;
using Xamarin.Essentials;
using LorviNo.Core.Services.Photos;
using Microsoft.AppCenter.Crashes;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Utils;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.PhotoCommand)]
    public class TaskCommandPhoto : TaskFileCommand<TaskCommandPhotoPresentationModel>, IPhotoCommandFiles
    {
        /// <summary>
        /// Passed to TakePicture as the quality percentage, alongside MaxPixelSize as the largest
        /// pixel dimension.
        /// </summary>
        private const int MaxQuality = 80;
        private const int MaxPixelSize = 1600;

        public TaskCommandPhoto(IMvxPictureChooserTask pictureChooserTask, IMvxFileStoreAsync fileStoreAsync, ICustomCameraService customCamera, IUserDialogs userDialogs)
        {
            OptionType = OptionType.TakePhoto;
            _pictureChooserTask = pictureChooserTask;
            _fileStoreAsync = fileStoreAsync;
            _customCamera = customCamera;
            _userDialogs = userDialogs;

            TakenPhotosCollection = new MvxObservableCollection<TakenPhoto>();

            TakePhotoButtonText = IsCompleted
                ? UserInterface.TaskInfoButton_AnotherPhoto
                : UserInterface.TaskInfoButton_Photo;

            // Subscribing here means every Add, including those from InitBase and from the capture
            // callback, goes through FilesOnCollectionChanged.
            Files.CollectionChanged += FilesOnCollectionChanged;
        }

        public MvxObservableCollection<TakenPhoto> TakenPhotosCollection { get; set; }
        /// <summary>
        /// Lock object guarding the check-and-set of _doubleClickLock.
        /// </summary>
        readonly object _key = new object();
        
        [JsonIgnore]
        public ICommand TakePhotoCommand => new MvxAsyncCommand(ExecuteCommandAction);

        public bool PhotosCollectionVisible => TakenPhotosCollection.Any();

        public float VerticalMargin => Model.VerticalMargin;

        public float HorizontalMargin => Model.HorizontalMargin;

        public int MaxPhotosCount => Model.MaxPhotosCount;

        public int MinPhotosCount => Model.MinPhotosCount;

        public string PhotosCount
        {
            get => Model.PhotosCount;
            set
            {
                Model.PhotosCount = value;
            }
        }

        /// <summary>
        /// A MaxPhotosCount of 0 means no upper limit; with a limit of 3, the button turns off once
        /// the third file is added.
        /// </summary>
        public bool PhotoDisabled => InputDisabledOrForbidden || (MaxPhotosCount != 0 && Files.Count >= MaxPhotosCount);

        public override void InitBase(TaskCommandPhotoPresentationModel model)
        {
            base.InitBase(model);

            // Copies the example photos before the first added photo clears
            // ObservableExamplePhotos, so RemovePhoto can put them back.
            _examples = new List<TakenPhoto>(ObservableExamplePhotos);

            if (Model.Answer != null)
            {
                // The answer holds a JSON list of photo URLs; each one becomes a File marked as
                // uploaded, which is shown from its URL.
                var uris = JsonConvert.DeserializeObject<List<string>>(Model.Answer);

                // An empty list returns before the completion check below.
                if (!uris.Any())
                {
                    return;
                }

                foreach (var uri in uris)
                {
                    Files.Add(new File
                    {
                        Type = FileType.Photo,
                        FileUrl = uri,
                        IsUploaded = true
                    });
                }
            }

            if (IsUploaded)
                CheckIsCompleted();
        }

        public override bool IsCompletedOrNotRequired => IsCompleted;

        public string TakePhotoButtonText
        {
            get => _takePhotoButtonText;
            set
            {
                if (_takePhotoButtonText == value) return;

                _takePhotoButtonText = value;
                OnPropertyChanged("TakePhotoButtonText");
            }
        }

        public void SetSummaryPhotos(IEnumerable<TakenPhoto> photos)
        {
            TakenPhotosCollection.AddRange(photos);
            OnPropertyChanged(nameof(TakenPhotosCollection));
            OnPropertyChanged(nameof(PhotosCollectionVisible));
        }

        public void CheckIsCompleted()
        {
            // Example: MinPhotosCount 1 with MaxPhotosCount 0 completes with one or more files;
            // Min 2 with Max 3 completes with 2 or 3 files but not with 4.
            IsCompleted = Files.Count >= MinPhotosCount && (MaxPhotosCount == 0 || Files.Count <= MaxPhotosCount);
        }
        
        private void FilesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Removals and resets only need the visibility and disabled state refreshed.
            if (notifyCollectionChangedEventArgs.Action != NotifyCollectionChangedAction.Add)
            {
                OnPropertyChanged(nameof(PhotosCollectionVisible));
                OnPropertyChanged(nameof(PhotoDisabled));
                return;
            }
             
            foreach (File newFile in notifyCollectionChangedEventArgs.NewItems.OfType<File>())
            {
                // The collection is replaced rather than appended to, so bindings see a new
                // instance once change notification is raised.
                var oldPhotos = TakenPhotosCollection.ToList();
                TakenPhotosCollection = new MvxObservableCollection<TakenPhoto>();

                // Uploaded files are shown from their URL and local ones from their saved path;
                // the delete command captures both the thumbnail and the File so each is removed
                // from its own list.
                TakenPhoto photo = new TakenPhoto { PhotoPath = newFile.IsUploaded ? newFile.FileUrl : newFile.FileLocalPath };
                photo.DeletePhotoCommand = new MvxCommand(() => RemovePhoto(photo, newFile));

                // Any real photo hides the example photos.
                ObservableExamplePhotos.Clear();
                OnPropertyChanged("ExamplePhotosVisible");
                
                oldPhotos.Add(photo);
                TakenPhotosCollection.AddRange(oldPhotos);
                OnPropertyChanged(nameof(TakenPhotosCollection));
                
                TakePhotoButtonText = UserInterface.TaskInfoButton_AnotherPhoto;
            }
            
            OnPropertyChanged(nameof(PhotosCollectionVisible));
            OnPropertyChanged(nameof(PhotoDisabled));
            
            OnCommandDisplayed();
        }

        private void RemovePhoto(TakenPhoto photo, File file)
        {
            TakenPhotosCollection.Remove(photo);
            Files.Remove(file);
            CheckIsCompleted();
            OnPropertyChanged(nameof(PhotoDisabled));

            // Once the last photo is gone, the examples come back and IsCompleted is forced false,
            // so an empty task is not done even when MinPhotosCount is 0 and CheckIsCompleted has
            // just marked it complete.
            if (TakenPhotosCollection.Any()) return;

            ObservableExamplePhotos.AddRange(_examples);
            OnPropertyChanged("ExamplePhotosVisible");
            IsCompleted = false;
            TakePhotoButtonText = UserInterface.TaskInfoButton_Photo;
        }

        private ICustomCameraService _customCamera;
        /// <summary>
        /// Set while a capture is in progress; every exit path of ExecuteCommandAction clears it
        /// again, whether on success, failure, cancel or denied permissions.
        /// </summary>
        private bool _doubleClickLock;

        private IMvxFileStoreAsync _fileStoreAsync;
        private IMvxPictureChooserTask _pictureChooserTask;

        private IUserDialogs _userDialogs;

        private List<TakenPhoto> _examples;
        private string _photosCount;
        
        private string _takePhotoButtonText;
        
        private async Task ExecuteCommandAction()
        {
            // Checking and setting the flag under the lock makes a second tap during a capture
            // return at once.
            lock (_key)
            {
                if (_doubleClickLock)
                {
                    return;
                }
                else
                {
                    _doubleClickLock = true;
                }
            }

            // Both camera and storage must be granted before the camera opens.
            Dictionary<Permission, PermissionStatus> permissions = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera, Permission.Storage);

            if (permissions[Permission.Camera] == PermissionStatus.Granted &&
                permissions[Permission.Storage] == PermissionStatus.Granted)
            {
                try
                {
                    // TakePicture reports back through either the picture callback or the cancel
                    // callback, and each of them clears the lock.
                    _pictureChooserTask.TakePicture(MaxPixelSize, MaxQuality, async fileStream =>
                    {
                        try
                        {
                            // A new GUID per photo keeps file names from colliding.
                            string fileName = $"tt_image_{Guid.NewGuid()}.jpg";
                
                            await _fileStoreAsync.WriteFileAsync(fileName, async stream1 =>
                            {
                                await fileStream.CopyToAsync(stream1);
                            });
                
                            var path = Path.Combine(PathHelper.FileFolderPath, fileName);
                
                            TakenPhoto photo = new TakenPhoto{ PhotoPath = path };
                
                            File file = new File(fileName, path, FileType.Photo, FileSource.Local);
                        
                            // Adding the File triggers FilesOnCollectionChanged, which creates the
                            // thumbnail shown in TakenPhotosCollection.
                            Files.Add(file);

                            CheckIsCompleted();
                        
                            photo.DeletePhotoCommand = new MvxCommand(() => RemovePhoto(photo, file));
                            TakePhotoButtonText = UserInterface.TaskInfoButton_AnotherPhoto;
                            fileStream.Dispose();
                            _doubleClickLock = false;
                        }
                        catch (Exception ex)
                        {
                            // Failures are reported to App Center and the lock is released so the
                            // user can try again.
                            Crashes.TrackError(ex);
                            _doubleClickLock = false;
                        }
                    }, () =>
                    {
                        // cancel
                        _doubleClickLock = false;
                    });
                }
                catch(Exception e)
                {
                    // Covers exceptions thrown by TakePicture itself, before any callback runs.
                    Crashes.TrackError(e);
                    _doubleClickLock = false;
                }
            }
            else
            {
                _doubleClickLock = false;
                
                // With permission refused, the user is asked whether to open the app settings;
                // only a confirm opens them.
                ConfirmConfig cc = new ConfirmConfig()
                {
                    AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                    Message = UserInterface.Corona_Allow_Camera_Prompt,
                    OkText = UserInterface.Corona_Allow_Camera_Ok,
                    CancelText = UserInterface.Corona_Allow_Camera_No,
                    Title = null
                };

                var confirmDialog = await _userDialogs.ConfirmAsync(cc);

                if (confirmDialog)
                {
                    CrossPermissions.Current.OpenAppSettings();
                }
            }   
        }
    }
}

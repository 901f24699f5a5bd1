/*
 * Returns a read stream for the newest image in the external media store, after checking storage
 * permission and requesting it if needed. On failure it shows an alert and returns Stream.Null,
 * not null.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Database;
using Android.Provider;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.Resources;
using LorviNo.Core.Services.Pictures;
using FileSystem = Android.Provider.MediaStore.Files.FileColumns;
using ImageType = Android.Provider.MediaStore.Images.ImageColumns;

namespace LorviNo.Droid.Services.Photos
{
    public class DroidLastTakenPhotoProvider : ILastTakenPhotoProvider
    {
        private readonly IUserDialogs _userDialogs;

        public DroidLastTakenPhotoProvider(IUserDialogs userDialogs)
        {
            _userDialogs = userDialogs;
        }
        
        public async Task<Stream> GetLastTakenPhotoStream()
        {
            try
            {
                var request = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                var permissionResult = request;
                // Permission is requested only when the check did not already report Granted; the
                // Storage entry of the request result then replaces the checked status.
                if (request != PermissionStatus.Granted)
                {
                    var result = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                    permissionResult = result[Permission.Storage];
                }
                
                if (permissionResult == PermissionStatus.Granted)
                {
                    string[] projection =
                    {
                        ImageType.Id,
                        ImageType.Data,
                        ImageType.BucketDisplayName,
                        ImageType.DateTaken,
                        ImageType.MimeType,
                    };

                    // The rows are sorted by date taken, newest first, so the first row is the
                    // latest image. If Query returns null, the next call throws and the catch
                    // below handles it.
                    var cursor = Application.Context.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, projection, null, null, $"{ImageType.DateTaken} DESC");
                    if (cursor.MoveToFirst()) 
                    { 
                        // Index 1 is Data in the projection above, which holds the file path.
                        var path = cursor.GetString(1);
                        // If the newest image's file is missing, older rows are not tried, and the
                        // no-picture alert is shown.
                        if (System.IO.File.Exists(path))
                        {
                            // The caller owns the returned FileStream and must dispose it.
                            var file = System.IO.File.OpenRead(path);
                            return await Task.FromResult(file);
                        }
                    }
                    
                    _userDialogs.Alert(UserInterface.No_Picture_Choosen);
                }
                else
                {
                    _userDialogs.Alert(UserInterface.No_Picture_Choosen_Privilages);
                }
            }
            catch(Exception e)
            {
                _userDialogs.Alert(UserInterface.ErrorOccured);
            }

            return await Task.FromResult(Stream.Null);
        }

    }
}

/*
 * Collects paths of JPEG files from fixed folders in external storage. It takes top-level entries
 * whose path contains Pictures, plus the Screenshots and Camera subfolders of entries whose path
 * contains DCIM. Every match is a substring test on the absolute path. Each folder is listed only
 * one level deep, and the result is one flat list in listing order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using LorviNo.Core.Commands.Chat;
using File = Java.IO.File;

namespace LorviNo.Droid.Services.Photos
{
    public class DroidPhotosService : IPhotosService
    {
        public async Task<List<string>> GetPhotos()
        {
            List<string> imagePaths = new List<string>();
            // A null listing, for example when storage cannot be read, leaves the result empty.
            var individualFiles = await Android.OS.Environment.ExternalStorageDirectory.ListFilesAsync();

            if (individualFiles != null)
            {
                foreach (var file in individualFiles)
                {
                    // The test checks the whole path, so any top-level entry whose name contains
                    // Pictures qualifies, for example /storage/emulated/0/Pictures.
                    if (file.AbsolutePath.Contains("Pictures"))
                    {
                        // ListFilesAsync can return null for a file or for an unreadable
                        // directory. A null list is treated as empty.
                        var photos = await file.ListFilesAsync() ?? new File[0];

                        foreach (var photo in photos)
                        {
                            // The extension test is a case-sensitive substring test on the full
                            // path. IMG_1.jpg matches, IMG_1.JPG is skipped, and a.jpg.txt also
                            // matches.
                            if (photo.AbsolutePath.Contains("jpeg") || photo.AbsolutePath.Contains("jpg"))
                            {
                                imagePaths.Add(photo.AbsolutePath);
                            }
                        }
                    }

                    // This is a separate if rather than else-if, so an entry whose path contains
                    // both Pictures and DCIM is scanned by both branches.
                    if (file.AbsolutePath.Contains("DCIM"))
                    {
                        var directories = await file.ListFilesAsync() ?? new File[0];

                        foreach (var directory in directories)
                        {
                            // Only folders directly under a DCIM entry are checked; images in
                            // deeper subfolders are not listed.
                            if (directory.AbsolutePath.Contains("Screenshots"))
                            {
                                var photos = await directory.ListFilesAsync() ?? new File[0];

                                foreach (var photo in photos)
                                {
                                    if (photo.AbsolutePath.Contains("jpeg") || photo.AbsolutePath.Contains("jpg"))
                                    {
                                        imagePaths.Add(photo.AbsolutePath);
                                    }
                                }
                            }

                            if (directory.AbsolutePath.Contains("Camera"))
                            {
                                var photos = await directory.ListFilesAsync() ?? new File[0];

                                foreach (var photo in photos)
                                {
                                    if (photo.AbsolutePath.Contains("jpeg") || photo.AbsolutePath.Contains("jpg"))
                                    {
                                        imagePaths.Add(photo.AbsolutePath);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return imagePaths;
        }
    }
}

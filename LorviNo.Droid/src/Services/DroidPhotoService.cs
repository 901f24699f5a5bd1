/*
 * Opens a photo in another app. Web paths go to a view intent that carries the stored
 * authorization as an extra header. Local image names are turned into a file path, exposed through
 * a FileProvider content URI and sent to any image viewer. For the local case it first checks that
 * some activity can handle the intent, and shows an alert when none can. Every exception is
 * written to the console and swallowed, so callers never learn that opening failed.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Acr.UserDialogs;
using Android.Net;
using Android.OS;
using AndroidX.Core.Content;
using Java.IO;
using MvvmCross;
using LorviNo.Core.Interfaces;
using LorviNo.Core.PlatformSpecific;
using LorviNo.Droid.Converters;
using LorviNo.Networking.Helpers;

namespace LorviNo.Droid.Services
{
    public class DroidPhotoService : IPhotoService
    {
        private readonly ImageNameToPathConverter _converter;
        private readonly MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity _currentTopActivity;

        private readonly IUserDialogs _userDialogs;

        public DroidPhotoService(MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity currentTopActivity, IUserDialogs userDialogs)
        {
            _currentTopActivity = currentTopActivity;
            _userDialogs = userDialogs;
            _converter = new ImageNameToPathConverter();
        }

        public void OpenPhoto(string path)
        {
            try
            {
                if (path.Contains("http"))
                {
                    var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(path + "?show=true"));
                    var bundle = new Bundle();
                    // The header value is the token type and access token joined by one space:
                    // type T and token X give "T X".
                    bundle.PutString("Authorization", Settings.Authorization.TokenType + " " + Settings.Authorization.AccessToken);
                    intent.PutExtra(Android.Provider.Browser.ExtraHeaders, bundle);
                    _currentTopActivity.Activity.StartActivity(intent);
                    return;
                }
                var activity = _currentTopActivity.Activity;
                // The converter maps the stored image name to a local file path. The cast assumes
                // the result is a string.
                var imagePath = (string) _converter.Convert(path, typeof(string), null, CultureInfo.InvariantCulture);
                File file = new File(imagePath);
                // The authority is the package name plus ".provider". It must match a FileProvider
                // declared for the app, or GetUriForFile throws, and that exception ends in the
                // general catch below.
                var photoURI = FileProvider.GetUriForFile(activity.ApplicationContext,
                    Application.Context.PackageName + ".provider",
                    file);
                // The read-permission grant lets the receiving app open the content URI, which it
                // could not read otherwise.
                Intent intentUrl = new Intent(Intent.ActionView).SetDataAndType(photoURI, "image/*").AddFlags(ActivityFlags.GrantReadUriPermission);

                if (IsAvailable(_currentTopActivity.Activity, intentUrl))
                {
                    _currentTopActivity.Activity.StartActivity(intentUrl);
                }
                else
                {
                    var noPhotoApp = LorviNo.Core.Resources.UserInterface.No_Photo_Open_App;
                    _userDialogs.Alert(new AlertConfig
                    {
                        AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>().TaskInProgressConfirmDialogStyle,
                        Message = noPhotoApp
                    });
                }
            }
            catch (ActivityNotFoundException e)
            {
                // Caught ahead of the general handler. Both handlers only log, so the caller sees
                // no difference between them.
                Console.WriteLine(e);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Lists every activity that can handle the intent, with MatchAll so the platform does not
        /// filter the results. Any non-empty list counts as available.
        /// </summary>
        private static bool IsAvailable(Context ctx, Intent intent)
        {
            var packageManager = ctx.PackageManager;
            var list = packageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchAll);
            return list.Count > 0;
        }
    }
}

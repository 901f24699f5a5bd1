/*
 * Checks which screen the app's start navigates to, given the saved authorization and the
 * permission statuses the host reports. The constructor starts the core app for each test. Each
 * theory row sets NetworkingSettings.Authorization and CrossPermissions.Current before StartAsync
 * runs. RecordingNavigation, taken from the container, records each navigation request as a view
 * model type with its parameter. Dispose resets both settings after every test.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.ViewModels;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Networking.Models.Responses.Authentication;
using Xunit;
using NetworkingSettings = LorviNo.Networking.Helpers.Settings;

namespace LorviNo.Tests
{
    /// <summary>
    /// The first screen, as the app's start (IMvxAppStart from its container) picks it from the
    /// saved login and the permissions that the host reports.
    /// </summary>
    public class StartRulesTests : IDisposable
    {
        /// <summary>
        /// Marks a row that has no saved authorization at all.
        /// </summary>
        private const int NoLogin = -1;

        public StartRulesTests()
        {
            CoreApp.Start();
        }

        /// <summary>
        /// A token 3601 seconds old is past its 3600-second life and counts as no login. At 3590
        /// seconds the first permission not granted picks the screen. A denied camera and an
        /// unknown storage status both lead to the photo screen. A client id of 7 opens the main
        /// screen with "7" as its parameter.
        /// </summary>
        [Theory]
        [InlineData(NoLogin, null, PermissionStatus.Granted, PermissionStatus.Granted, PermissionStatus.Granted, typeof(CoronaBeforeAllPermissionsViewModel), null)]
        [InlineData(3601, null, PermissionStatus.Granted, PermissionStatus.Granted, PermissionStatus.Granted, typeof(CoronaBeforeAllPermissionsViewModel), null)]
        [InlineData(3590, null, PermissionStatus.Denied, PermissionStatus.Granted, PermissionStatus.Granted, typeof(CoronaBeforeLocationPermissionsViewModel), null)]
        [InlineData(3590, null, PermissionStatus.Granted, PermissionStatus.Denied, PermissionStatus.Granted, typeof(CoronaBeforePhotoPermissionsViewModel), null)]
        [InlineData(3590, null, PermissionStatus.Granted, PermissionStatus.Granted, PermissionStatus.Unknown, typeof(CoronaBeforePhotoPermissionsViewModel), null)]
        [InlineData(3590, null, PermissionStatus.Granted, PermissionStatus.Granted, PermissionStatus.Granted, typeof(MainViewModel), null)]
        [InlineData(0, 7, PermissionStatus.Granted, PermissionStatus.Granted, PermissionStatus.Granted, typeof(MainViewModel), "7")]
        public async Task FirstScreenFollowsTheTokensAgeAndThePermissions(int tokenAgeSeconds, int? clientId,
            PermissionStatus location, PermissionStatus camera, PermissionStatus storage, Type screen, string parameter)
        {
            // A token lives for an hour from its issue.
            NetworkingSettings.Authorization = tokenAgeSeconds == NoLogin
                ? null
                : new AuthData
                {
                    AccessToken = "token",
                    AccessTokenExpiresIn = 3600,
                    TokenDate = DateTime.Now.AddSeconds(-tokenAgeSeconds),
                    User = new AuthUser { Id = 1, ClientId = clientId }
                };
            // The statuses are set on the permissions object before it becomes the current one, so
            // the start reads them.
            var permissions = new PermissionsImplementation();
            permissions.SetStatus(Permission.Location, location);
            permissions.SetStatus(Permission.Camera, camera);
            permissions.SetStatus(Permission.Storage, storage);
            CrossPermissions.Current = permissions;

            await Mvx.IoCProvider.Resolve<IMvxAppStart>().StartAsync();

            // Exactly one request must be recorded, with this screen type and parameter.
            Assert.Equal(new[] { (screen, (object)parameter) }, Navigation.Requests);
        }

        [Fact]
        public async Task TheAppStartsOnce()
        {
            var start = Mvx.IoCProvider.Resolve<IMvxAppStart>();

            await start.StartAsync();
            // Even after ResetStart, the second StartAsync must add no second request, and the
            // start must still report itself as started.
            start.ResetStart();
            await start.StartAsync();

            Assert.Single(Navigation.Requests);
            Assert.True(start.IsStarted);
        }

        private static RecordingNavigation Navigation => Mvx.IoCProvider.Resolve<RecordingNavigation>();

        public void Dispose()
        {
            // Restores no login and a new permissions object, so each test starts from the same
            // state.
            NetworkingSettings.Authorization = null;
            CrossPermissions.Current = new PermissionsImplementation();
        }
    }
}

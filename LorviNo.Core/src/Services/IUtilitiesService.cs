/*
 * Gathers platform utilities behind one interface: opening settings pages and URLs, and hiding the
 * keyboard synchronously or asynchronously. It also checks developer settings and GPS, reads the
 * version, OS, package name and advertising ID, whitelists an app, and restarts or closes the app.
 */
using System.Threading;
using System.Threading.Tasks;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services
{
    public interface IUtilitiesService
    {
        void OpenAppSettings(string packageName = null);
        void OpenDevelopmentSettings();
        void HideKeyboard();
        Task HideKeyboardAsync();
        bool CheckIfDeveloperSettingsEnabled();
        /// <summary>
        /// Returns the name and package of the mock location app as a named tuple.
        /// </summary>
        Task<(string Name, string PackageName)> GetMockLocationApp();

        Task<Response<string>> AddAppToWhiteList(string packageName,
            CancellationToken cancellationToken = default);

        string GetAppVersion();
        void RestartApp();

        bool CheckIfGpsEnabled();
        
        void OpenLocationSettings();
        string CurrentOS { get; }
        string PackageName { get; }
        void OpenUrl(string url);
        void Close();
        
        Task<string> GetAdID();
    }
}

/*
 * Opens the device's external navigation app at a titled coordinate through the ExternalMaps
 * plugin, using its default navigation type.
 */
using Plugin.ExternalMaps;
using Plugin.ExternalMaps.Abstractions;
using LorviNo.Core.Services.Map;

namespace LorviNo.Services.Map
{
    public class NavigationService : INavigationService
    {
        public void OpenNavigationApp(string title, double lat, double lng)
        {
            CrossExternalMaps.Current.NavigateTo(title, lat, lng, NavigationType.Default);
        }
    }
}

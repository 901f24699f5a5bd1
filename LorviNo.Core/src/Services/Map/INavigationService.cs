/*
 * Opens a navigation app for a titled point given by latitude and longitude.
 */
namespace LorviNo.Core.Services.Map
{
    public interface INavigationService
    {
        void OpenNavigationApp(string title,double lat, double lng);
    }
}

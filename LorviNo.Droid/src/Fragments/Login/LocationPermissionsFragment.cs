/*
 * Displays the login location-permissions layout for its view model; unlike the other login
 * fragments here, it declares no presentation attribute.
 */
using LorviNo.Core.ViewModels.Login;

namespace LorviNo.Droid.Fragments.Login
{
    public class LocationPermissionsFragment : BaseMvxFragment<LocationPermissionsFragmentViewModel, string>
    {
        protected override int LayoutId => Resource.Layout.fragment_login_location_permissions;
    }
}

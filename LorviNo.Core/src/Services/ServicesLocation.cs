using MvvmCross;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Services.Exceptions;
using LorviNo.Core.Services.Location;

namespace LorviNo.Core.Services
{
    /// <summary>
    /// The services that models and commands reach without injection, taken from the IoC
    /// container; null while the container doesn't hold them.
    /// </summary>
    public static class ServicesLocation
    {
        public static IMvxMessenger Messenger => Resolve<IMvxMessenger>();

        public static IGeolocationService LocationService => Resolve<IGeolocationService>();

        public static ExceptionGuard ExceptionGuard => Resolve<ExceptionGuard>();

        private static T Resolve<T>() where T : class
        {
            return Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve(out T service) ? service : null;
        }
    }
}

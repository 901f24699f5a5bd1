/*
 * Starts and stops rotation of the self marker through paired Register and Unregister calls.
 */
namespace LorviNo.Core.PlatformSpecific.Map
{
    public interface ISelfMarkerRotator
    {
        void Register();
        void Unregister();
    }
}

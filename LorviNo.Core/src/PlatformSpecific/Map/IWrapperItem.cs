/*
 * A map item that carries a MarkerDecorator. These items are what the cluster manager's lookups
 * return.
 */
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.PlatformSpecific.Map
{
    public interface IWrapperItem
    {
        MarkerDecorator Decorator { get; }
    }
}

/*
 * Lets a list report whether more items remain and load the next batch asynchronously.
 */
using System.Threading.Tasks;

namespace LorviNo.Core.PlatformSpecific
{
    public interface IIncrementalLoading
    {
        bool ShouldLoadMoreItems { get; }
        Task LoadMoreItems();
    }
}

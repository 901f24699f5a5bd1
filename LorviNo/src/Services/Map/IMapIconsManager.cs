/*
 * Platform-generic contract returning TImage markers for clusters, tasks and selected tasks, and
 * deciding from count and zoom when to cluster.
 */
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Services.Map
{
    public interface IMapIconsManager<TImage>
    {
        TImage ClusterIcons(string text);
        TImage GetImageForTask(TaskModelLight taskModelLight);
        TImage GetImageForTaskSelected(TaskModelLight taskModelLight);
        bool ShouldRenderAsCluster(int elementsCount, float zoom);
    }
}

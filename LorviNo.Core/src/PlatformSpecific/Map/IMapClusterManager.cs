/*
 * Tracks task markers on the map and links each platform marker to its wrapper items. It adds,
 * removes and clears markers per task, and finds a marker's wrapper or its whole cluster. It
 * returns a task's wrappers through a Try-style bool with an out parameter, and shows or hides
 * marker info.
 */
using System.Collections.Generic;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.PlatformSpecific.Map
{
    public interface IMapClusterManager
    {
        IWrapperItem GetDecoratorFromMarker(IMarker marker);

        IEnumerable<IWrapperItem> GetClusterFromMarker(IMarker marker);

        void OnSelectedMarkerClickedMarker(IWrapperItem decorator);

        bool GetMarkerDecoratorsFromTask(TaskModelLight task, out IEnumerable<IWrapperItem> o);

        IMarker GetMarkerFromDecorator(IWrapperItem closestDecorator);
        void Clear();
        void AddMarker(TaskModelLight task);
        bool RemoveMarker(TaskModelLight task);

        void HideMarkerInfo();
        void ShowMarkerInfo(IWrapperItem marker);
    }
}

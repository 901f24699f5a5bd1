/*
 * Keeps task markers on a Google map clustered. Each geolocation of a task becomes a wrapper item
 * added to the clustering base, and the items are grouped per task in a dictionary so they can be
 * replaced or removed later. Adding, removing, selecting and toggling the info view end by
 * re-running Cluster(), as does each camera-idle event. Marker removal and selection changes are
 * posted through the main-thread dispatcher. The custom renderer is resolved from the container
 * with this manager, and a fixed clustering algorithm replaces the default one.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.Clustering.View;
using MvvmCross;
using MvvmCross.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.Utils;
using LorviNo.Droid.Utils;
using Marker = Android.Gms.Maps.Model.Marker;
using Parallel = System.Threading.Tasks.Parallel;

namespace LorviNo.Droid.Services.Map.Clusters
{
    public sealed class MapClusterManager : ClusterManager, IMapClusterManager
    {
        private readonly CustomClusterRenderer _customClusterRenderer;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;

        //contains all decorators added by user. Where key - task and values - list of coordinates where the task is valid
        private readonly Dictionary<TaskModelLight, IEnumerable<IWrapperItem>> _addedTasksDecorators
            = new Dictionary<TaskModelLight, IEnumerable<IWrapperItem>>();

        private readonly GoogleMap _googleMap;

        public MapClusterManager(Context context, GoogleMap googleMap, IMvxMainThreadAsyncDispatcher dispatcher)
            : base(context, googleMap)
        {
            // Makes this manager the idle listener, so every finished pan or zoom re-runs
            // clustering through OnCameraIdle.
            googleMap.SetOnCameraIdleListener(this);
            _googleMap = googleMap;
            _dispatcher = dispatcher;
            // Kept both as the base Renderer and as a typed field for the selection and info
            // calls.
            Renderer = _customClusterRenderer = AutofacNamedParameters.Construct<CustomClusterRenderer>(Mvx.IoCProvider as Autofac.Extras.MvvmCross.AutofacMvxIocProvider, context, googleMap, this);

            Algorithm = new FixedClusteringAlgorithm();
        }

        public IWrapperItem GetDecoratorFromMarker(IMarker marker)
        {
            var clusterItem = _customClusterRenderer.GetClusterItem(marker.Marker as Marker);
            // Yields null when the marker maps to no single item.
            return (IWrapperItem) clusterItem;
        }
        
        public void HideMarkerInfo()
        {
            _customClusterRenderer?.HideMarkerInfo();
            Cluster();
        }

        public void Clear()
        {
            // Only empties the task bookkeeping. Items already added to the clustering base stay.
            _addedTasksDecorators?.Clear();
        }

        public IMarker GetMarkerFromDecorator(IWrapperItem decorator)
        {
            // The wrapped marker can be null, which RemoveMarker checks through marker.Marker.
            return new DroidMarker(_customClusterRenderer.GetMarker(decorator as DecoratorJavaWrapperItem));
        }
        
        public void OnSelectedMarkerClickedMarker(IWrapperItem marker)
        {
            _dispatcher.ExecuteOnMainThreadAsync(() =>
            {
                _customClusterRenderer.MarkerSelected(marker);
                Cluster();
            });
        }

        public override void OnCameraIdle()
        {
            base.OnCameraIdle();
            Cluster();
        }

        public IEnumerable<IWrapperItem> GetClusterFromMarker(IMarker marker)
        {
            // Returns an empty list when the marker maps to no cluster.
            if ((Renderer as DefaultClusterRenderer)?.GetCluster(marker.Marker as Marker) is not {} cluster)
            {
                return new List<IWrapperItem>();
            }

            return cluster.Items.OfType<IWrapperItem>();
        }

        public void AddMarker(TaskModelLight task)
        {
             // ConcurrentBag is used because Parallel.ForEach adds from several threads, so the
             // decorators come out in no fixed order.
             var newTaskDecorators = new ConcurrentBag<DecoratorJavaWrapperItem>();
             
             Parallel.ForEach(task.Geolocation, taskGeolocation =>
             {
                     newTaskDecorators.Add(new DecoratorJavaWrapperItem(new MarkerDecorator(task, taskGeolocation)));
             });
             
             AddItems(newTaskDecorators);

            // Without this removal, Dictionary.Add would throw on the duplicate key. The removal
            // drops only the old decorators still stored under the task, so the new items just
            // added remain.
            if (_addedTasksDecorators.ContainsKey(task))
            {
                //this task was added previously so we have to remove its decorators first
                RemoveMarker(task);
            }

            _addedTasksDecorators.Add(task, newTaskDecorators);

            Cluster();
        }

        public bool RemoveMarker(TaskModelLight task)
        {
            if (GetMarkerDecoratorsFromTask(task, out var decorators))
            {
                // Materialized before the entries are removed, because the deferred query in split
                // mode reads the dictionary and would otherwise find nothing.
                var decoratorsToRemove = decorators.ToList();

                RemoveDecoratorsForTask(task);

                foreach (var decorator in decoratorsToRemove)
                {
                    var marker = GetMarkerFromDecorator(decorator);

                    if (marker.Marker is not null)
                    {
                        // The marker removal is posted to the main thread, while the clustering
                        // item is removed right away.
                        _dispatcher.ExecuteOnMainThreadAsync(() =>
                        {
                            MarkerManager?.Remove(marker.Marker as Marker);
                        });
                    }

                    RemoveItem(decorator as DecoratorJavaWrapperItem);
                }

                Cluster();
                return true;
            }

            return false;
        }

        public bool GetMarkerDecoratorsFromTask(TaskModelLight agentTask, out IEnumerable<IWrapperItem> decorators)
        {
            // In split mode, several keys can share one Id, so their decorators are joined into
            // one sequence. That sequence is never null, so this branch returns true even when
            // nothing matches.
            if (InstanceConfig.Current.SplitLocationsIntoTasks)
            {
                decorators = _addedTasksDecorators?.Where(d => d.Key.Id == agentTask?.Id).SelectMany(i => i.Value);
            }
            else
            {
                // When no key matches, FirstOrDefault gives a default pair with a null Value, so
                // the method returns false.
                decorators = _addedTasksDecorators?.FirstOrDefault(d => d.Key.Id == agentTask?.Id).Value;
            }

            return decorators is not null;
        }
        
        private void RemoveDecoratorsForTask(TaskModelLight task)
        {
            // The matches are copied first, since removing from a dictionary while enumerating it
            // throws.
            foreach (var keyValuePair in _addedTasksDecorators.Where(t => t.Key.Id == task.Id).ToList())
            {
                _addedTasksDecorators?.Remove(keyValuePair.Key);
            }
        }

        public void ShowMarkerInfo(IWrapperItem marker)
        {
            _customClusterRenderer.ShowMarkerInfo(marker);
            // With the renderer's info flag set, this clustering pass hides all clusters and
            // leaves only the selected marker.
            Cluster();
        }
    }
}

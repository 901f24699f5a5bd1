/*
 * Wires a fragment's Google map to a map handler once the map has loaded. MakeMap only registers a
 * ready callback; a null fragment registers nothing. The callback builds the platform map wrapper
 * and a cluster manager, resolves their services from the MvvmCross container, and passes them to
 * the handler's Initialize.
 */
using Android.Gms.Maps;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Platforms.Android;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Droid.Services.Map;
using LorviNo.Droid.Services.Map.Clusters;

namespace LorviNo.Droid.Views
{
    /// <summary>
    /// Hands the map of a map fragment, once it is ready, to the shared map handler together with
    /// its cluster manager and accuracy circle.
    /// </summary>
    public static class MapViewBuilder
    {
        public static void MakeMap(SupportMapFragment mapFragment, IGoogleMapHandler mapHandler)
        {
            mapFragment?.GetMapAsync(new MapReadyCallback(mapFragment, mapHandler));
        }

        /// <summary>
        /// Derives from Java.Lang.Object so that the Java map API can hold this callback and call
        /// it.
        /// </summary>
        private class MapReadyCallback : Java.Lang.Object, IOnMapReadyCallback
        {
            private readonly SupportMapFragment _mapFragment;
            private readonly IGoogleMapHandler _mapHandler;

            public MapReadyCallback(SupportMapFragment mapFragment, IGoogleMapHandler mapHandler)
            {
                _mapFragment = mapFragment;
                _mapHandler = mapHandler;
            }

            public void OnMapReady(GoogleMap googleMap)
            {
                // Falls back to the fragment's activity when the fragment's Context is null.
                var context = _mapFragment.Context ?? _mapFragment.Activity;
                var droidGoogleMap = new DroidGoogleMap(Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>(), googleMap);
                var clusterManager = new MapClusterManager(context, googleMap, Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>());
                // The same DroidGoogleMap instance fills two parameters of Initialize.
                _mapHandler.Initialize(clusterManager, droidGoogleMap, droidGoogleMap);
            }
        }
    }
}

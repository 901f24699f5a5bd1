/*
 * Wraps a marker decorator as a Java object so the clustering library can place it, computing its
 * position from the decorator on each read and giving an empty title and snippet.
 */
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Droid.Extensions;

namespace LorviNo.Droid.Services.Map.Clusters
{
    public class DecoratorJavaWrapperItem : Java.Lang.Object, IClusterItem, IWrapperItem
    {
        public DecoratorJavaWrapperItem(MarkerDecorator decorator)
        {
            Decorator = decorator;
        }

        public LatLng Position => Decorator.Position.ToLatLng();
        public string Snippet => "";
        public string Title => "";
        public MarkerDecorator Decorator { get;  }
    }
}

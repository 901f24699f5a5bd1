/*
 * Declares the managed view of a Java cluster, made of an item count, a position and the item
 * collection, each read through the Java getter named in its Register attribute. When Java returns
 * such an object with no managed peer, the runtime wraps it with the invoker type named on the
 * interface.
 */
using Android.Runtime;

namespace Android.Gms.Maps.Utils.Clustering
{
	//	Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']"
	[Register("com/google/maps/android/clustering/Cluster", "", "Android.Gms.Maps.Utils.Clustering.IClusterInvoker")]
	[global::Java.Interop.JavaTypeParameters(new string[] { "T extends com.google.maps.android.clustering.ClusterItem" })]
	public interface ICluster : IJavaObject
	{
		//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getSize' and count(parameter)=0]"
		int Size { [Register("getSize", "()I", "GetGetSizeHandler:Android.Gms.Maps.Utils.Clustering.IClusterInvoker, Google.Maps.Utils.AndroidX")] get; }

		// The position comes back as a LatLng wrapper around the Java getPosition result.
		Android.Gms.Maps.Model.LatLng Position {
			//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getPosition' and count(parameter)=0]"
			[Register("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Android.Gms.Maps.Utils.Clustering.IClusterInvoker, Google.Maps.Utils.AndroidX")]
			get;
		}

		// The collection is untyped. The Java bound T extends ClusterItem is recorded only in
		// JavaTypeParameters, so casting the elements is left to callers.
		System.Collections.ICollection Items {
			//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getItems' and count(parameter)=0]"
			[Register("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Android.Gms.Maps.Utils.Clustering.IClusterInvoker, Google.Maps.Utils.AndroidX")]
			get;
		}
	}
}

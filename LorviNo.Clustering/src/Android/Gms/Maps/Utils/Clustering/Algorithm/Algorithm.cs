using System;
using Android.Runtime;

namespace Android.Gms.Maps.Utils.Clustering.Algorithm
{
	//	Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']"
	[Register("com/google/maps/android/clustering/algo/Algorithm", "", "Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker")]
	[global::Java.Interop.JavaTypeParameters(new string[] { "T extends com.google.maps.android.clustering.ClusterItem" })]
	public interface IAlgorithm : IJavaObject
	{
		//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='getClusters' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register("getClusters", "(D)Ljava/util/Set;", "GetGetClusters_DHandler:Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker, Google.Maps.Utils.AndroidX")]
		System.Collections.ICollection GetClusters(double p0);

		/// <summary>
		/// Get the data items contained in this algorithm.
		/// </summary>
		/// <returns>a Collection of ClusterItems.</returns>
		System.Collections.ICollection Items { [Register("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker, Google.Maps.Utils.AndroidX")] get; }

		/// <summary>
		/// Adds an item to the algorithm.
		/// </summary>
		/// <param name="p0">the item to be added.</param>
		//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='addItem' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register("addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker, Google.Maps.Utils.AndroidX")]
		void AddItem(Java.Lang.Object p0);

		/// <summary>
		/// Adds items to the algorithm.
		/// </summary>
		/// <param name="p0">the items to be added.</param>
		//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='addItems' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;? extends T&gt;']]"
		[Register("addItems", "(Ljava/util/Collection;)V", "GetAddItems_Ljava_util_Collection_Handler:Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker, Google.Maps.Utils.AndroidX")]
		void AddItems(System.Collections.ICollection p0);

		/// <summary>
		/// Removes an item from the algorithm.
		/// </summary>
		/// <param name="p0">the item to be removed.</param>
		//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='removeItem' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register("removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler:Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker, Google.Maps.Utils.AndroidX")]
		void RemoveItem(Java.Lang.Object p0);

		/// <summary>
		/// Clears all the algorithm state.
		/// </summary>
		//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']/method[@name='clearItems' and count(parameter)=0]"
		[Register("clearItems", "()V", "GetClearItemsHandler:Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithmInvoker, Google.Maps.Utils.AndroidX")]
		void ClearItems();
	}
}

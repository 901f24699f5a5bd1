#pragma warning disable 1591
using System;
using Android.Runtime;

namespace Android.Gms.Maps.Utils.Clustering
{
//	Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']"
	[Register("com/google/maps/android/clustering/ClusterItem", "", "Android.Gms.Maps.Utils.Clustering.IClusterItemInvoker")]
	public interface IClusterItem : IJavaObject
	{
		/// <summary>
		/// Read through getPosition and returned as a LatLng wrapper. Clustering types such as
		/// StaticCluster receive items as Java.Lang.Object.
		/// </summary>
		Android.Gms.Maps.Model.LatLng Position {
			//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getPosition' and count(parameter)=0]"
			[Register("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Android.Gms.Maps.Utils.Clustering.IClusterItemInvoker, Google.Maps.Utils.AndroidX")]
			get;
		}

		/// <summary>
		/// Read through getTitle, and the Java string is converted to a .NET string on each read.
		/// </summary>
		string Title {
			//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getTitle' and count(parameter)=0]"
			[Register("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler:Android.Gms.Maps.Utils.Clustering.IClusterItemInvoker, Google.Maps.Utils.AndroidX")]
			get;
		}

		/// <summary>
		/// Read through getSnippet, with the same string conversion as Title.
		/// </summary>
		string Snippet {
			//	Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getSnippet' and count(parameter)=0]"
			[Register("getSnippet", "()Ljava/lang/String;", "GetGetSnippetHandler:Android.Gms.Maps.Utils.Clustering.IClusterItemInvoker, Google.Maps.Utils.AndroidX")]
			get;
		}
	}
}

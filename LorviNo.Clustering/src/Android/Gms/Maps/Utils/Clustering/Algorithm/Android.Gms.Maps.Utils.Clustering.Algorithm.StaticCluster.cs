/*
 * Wraps a Java cluster object, exposing its position, its item count and its items through
 * ICluster. It also offers Add and Remove, which pass back a boolean from Java. It follows the
 * same two-way scheme as PreCachingAlgorithmDecorator: managed members invoke Java methods through
 * the shared _members table, and Java calls reach managed overrides through cached static
 * delegates and n_ methods that look up the managed peer. A new instance is built from a LatLng
 * center, while wrapping an existing Java object goes through the protected constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Maps.Utils.Clustering.Algorithm {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/StaticCluster", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public class StaticCluster : global::Java.Lang.Object, global::Android.Gms.Maps.Utils.Clustering.ICluster {


		// Gives the runtime the JNI class handle of the Java peer. ThresholdType names the managed
		// type that owns it.
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StaticCluster); }
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Resolves each __id string to a Java method of this class. It also decides between
		// virtual and non-virtual dispatch, so a managed subclass calling base does not loop.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/algo/StaticCluster", typeof (StaticCluster));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}


		// Used by the runtime when a Java cluster already exists and only needs a managed wrapper.
		protected StaticCluster (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/constructor[@name='StaticCluster' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.LatLng']]"
		[Register (".ctor", "(Lcom/google/android/gms/maps/model/LatLng;)V", "")]
		public unsafe StaticCluster (global::Android.Gms.Maps.Model.LatLng center) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass instance created from Java already has its handle at this point, so
			// building another Java object would leave two peers.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/google/android/gms/maps/model/LatLng;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null center reaches the Java constructor as null. Otherwise the wrapper's own
				// handle is passed, without a new reference.
				__args [0] = new JniArgumentValue (center == null ? IntPtr.Zero : ((global::Java.Lang.Object) center).Handle);
				// The runtime type decides which Java class is instantiated, so a managed subclass
				// gets its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Cached delegate for Java calls to getItems. It is created on the first request through
		// GetGetItemsHandler.
		static Delegate cb_getItems;
#pragma warning disable 0169
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetItems);
			return cb_getItems;
		}

		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer of the Java object and reads Items, which may be overridden.
			// It returns a new local reference, which Java takes over.
			return global::Android.Runtime.JavaCollection.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Items);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.ICollection Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getItems' and count(parameter)=0]"
			[Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler")]
			get {
				const string __id = "getItems.()Ljava/util/Collection;";


				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The collection wrapper takes over the local reference returned by the call,
					// so nothing is released here.
					return global::Android.Runtime.JavaCollection.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for Java calls to getPosition. Its _JniMarshal_PP_L signature takes no
		// arguments and returns a reference.
		static Delegate cb_getPosition;
#pragma warning disable 0169
		static Delegate GetGetPositionHandler ()
		{
			if (cb_getPosition == null)
				cb_getPosition = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPosition);
			return cb_getPosition;
		}

		static IntPtr n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			// Converts the managed LatLng into a new local reference for Java. A null position
			// becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Position);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Gms.Maps.Model.LatLng Position {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getPosition' and count(parameter)=0]"
			[Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler")]
			get {
				const string __id = "getPosition.()Lcom/google/android/gms/maps/model/LatLng;";


				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject returns the existing managed wrapper when one is registered for
					// the same Java LatLng. Otherwise it creates a new wrapper that takes over the
					// local reference.
					return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLng> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for Java calls to getSize. It uses the int-returning _JniMarshal_PP_I
		// signature.
		static Delegate cb_getSize;
#pragma warning disable 0169
		static Delegate GetGetSizeHandler ()
		{
			if (cb_getSize == null)
				cb_getSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSize);
			return cb_getSize;
		}

		static int n_GetSize (IntPtr jnienv, IntPtr native__this)
		{
			// Size is a plain int, so it goes back to Java without any reference handling.
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Size;
		}
#pragma warning restore 0169

		public virtual unsafe int Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()I", "GetGetSizeHandler")]
			get {
				const string __id = "getSize.()I";


				try {
					// The Java int comes back directly, so there is no reference to release and
					// the finally block has nothing to do.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Cached delegate for Java calls to add. It takes one object reference and returns a JNI
		// boolean.
		static Delegate cb_add_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetAdd_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_add_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_add_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Add_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_add_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		static bool n_Add_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java keeps ownership of native_t, so the item is wrapped with DoNotTransfer.
			var t = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_t, JniHandleOwnership.DoNotTransfer);
			// The boolean from Add, which may be overridden, is handed straight back to Java.
			bool __ret = __this.Add (t);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='add' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("add", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetAdd_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe bool Add (Java.Lang.Object t)
		{
			const string __id = "add.(Lcom/google/maps/android/clustering/ClusterItem;)Z";
			// A null t becomes a zero handle, which Java receives as null.
			IntPtr native_t = JNIEnv.ToLocalJniHandle (t);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_t);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				// Passes the Java method's boolean back unchanged; the finally block still runs
				// afterwards.
				return __rm;
			} finally {
				// Frees the argument's local reference even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_t);
			}
		}

		static Delegate cb_remove_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetRemove_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_remove_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_remove_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Remove_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_remove_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Mirrors the add path: it looks up the peer and the item without taking ownership, then
		// returns Remove's boolean to Java.
		static bool n_Remove_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.StaticCluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var t = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_t, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Remove (t);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='StaticCluster']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("remove", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetRemove_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe bool Remove (Java.Lang.Object t)
		{
			const string __id = "remove.(Lcom/google/maps/android/clustering/ClusterItem;)Z";
			// A null t reaches Java as null. The reference made here is freed in the finally
			// block.
			IntPtr native_t = JNIEnv.ToLocalJniHandle (t);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_t);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Releases the local reference on every exit, including when removal throws.
				JNIEnv.DeleteLocalRef (native_t);
			}
		}

	}
}

/*
 * Wraps a Java clustering algorithm object so that managed code can call it through IAlgorithm,
 * and so that Java can call back into managed overrides. Each public member packs its arguments as
 * JNI values, invokes the matching Java method through the shared _members table, and turns the
 * returned reference into a managed wrapper. It also releases any local reference it created for
 * an argument. The reverse path starts in Java, goes through a lazily created static delegate into
 * an n_ method, finds the managed peer of the Java object and calls the virtual member, so Java
 * reaches any override in a managed subclass. One of the two constructors must give the instance a
 * Java handle before any member is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Maps.Utils.Clustering.Algorithm {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public class PreCachingAlgorithmDecorator : global::Java.Lang.Object, global::Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithm {


		// Gives the runtime the JNI class handle of the Java peer. ThresholdType below names the
		// managed type that this handle belongs to.
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PreCachingAlgorithmDecorator); }
		}

		// Hides the base class_ref so that this class reports its own Java class. The handle is
		// read from _members rather than stored here.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Pairs the Java class name with this managed type. Every Invoke call below resolves its
		// __id string against this table. When the caller's runtime type is a subclass, the table
		// makes a non-virtual call to this class's Java method, so an override that calls base
		// does not come back into itself.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator", typeof (PreCachingAlgorithmDecorator));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}


		// Used by the runtime to wrap a Java object that already exists. The transfer value says
		// whether the wrapper takes over the given reference.
		protected PreCachingAlgorithmDecorator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/constructor[@name='PreCachingAlgorithmDecorator' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.algo.Algorithm<T>']]"
		[Register (".ctor", "(Lcom/google/maps/android/clustering/algo/Algorithm;)V", "")]
		public unsafe PreCachingAlgorithmDecorator (global::Android.Gms.Maps.Utils.Clustering.Algorithm.IAlgorithm algorithm) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When Java constructs a managed subclass, the handle is already set by the time this
			// body runs, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/google/maps/android/clustering/algo/Algorithm;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null algorithm reaches Java as null. A non-null algorithm must derive from
				// Java.Lang.Object, or this cast throws InvalidCastException before any Java call
				// is made.
				__args [0] = new JniArgumentValue ((algorithm == null) ? IntPtr.Zero : ((global::Java.Lang.Object) algorithm).Handle);
				// Passing the runtime type lets a managed subclass create an instance of its own
				// Java class with the same constructor signature, rather than an instance of this
				// class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The handle must be set before FinishCreateInstance, which works on this
				// wrapper's reference. TransferLocalRef lets the wrapper keep its own reference
				// and drop the short-lived local one.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Cached delegate that Java uses to call getItems. GetGetItemsHandler builds it once on
		// first request, and the Register attribute on Items refers to that handler by name.
		static Delegate cb_getItems;
#pragma warning disable 0169
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetItems);
			return cb_getItems;
		}

		// Runs when Java calls getItems on an object whose managed peer is this type or a
		// subclass. It finds that peer without taking over native__this, reads Items (which may be
		// overridden), and returns a new local reference that Java then owns.
		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaCollection.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.PreCachingAlgorithmDecorator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Items);
		}
#pragma warning restore 0169

		// Reads the item collection from the Java object. The wrapper's elements are Java objects,
		// so callers must cast them because the interface's T is not carried into C#.
		public virtual unsafe global::System.Collections.ICollection Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/method[@name='getItems' and count(parameter)=0]"
			[Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler")]
			get {
				const string __id = "getItems.()Ljava/util/Collection;";


				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the call's local reference to the collection wrapper,
					// so nothing needs releasing here.
					return global::Android.Runtime.JavaCollection.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Java keeps ownership of native_item, hence DoNotTransfer. The item is typed only as
		// Java.Lang.Object, because the Java bound on T has no C# counterpart.
		static void n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.PreCachingAlgorithmDecorator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var item = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.AddItem (item);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/method[@name='addItem' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.ClusterItem']]"
		[Register ("addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe void AddItem (Java.Lang.Object item)
		{
			const string __id = "addItem.(Lcom/google/maps/android/clustering/ClusterItem;)V";
			// A null item becomes a zero handle, which Java receives as null.
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_item);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The release is in finally so the local reference is freed even when the Java
				// call throws. JNI allows only a limited number of live local references.
				JNIEnv.DeleteLocalRef (native_item);
			}
		}

		static Delegate cb_addItems_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetAddItems_Ljava_util_Collection_Handler ()
		{
			if (cb_addItems_Ljava_util_Collection_ == null)
				cb_addItems_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddItems_Ljava_util_Collection_);
			return cb_addItems_Ljava_util_Collection_;
		}

		static void n_AddItems_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_items)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.PreCachingAlgorithmDecorator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming Java collection without taking its reference, so AddItems gets a
			// managed view of the collection Java passed in.
			var items = global::Android.Runtime.JavaCollection.FromJniHandle (native_items, JniHandleOwnership.DoNotTransfer);
			__this.AddItems (items);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/method[@name='addItems' and count(parameter)=1 and parameter[1][@type='java.util.Collection&lt;? extends T&gt;']]"
		[Register ("addItems", "(Ljava/util/Collection;)V", "GetAddItems_Ljava_util_Collection_Handler")]
		public virtual unsafe void AddItems (global::System.Collections.ICollection items)
		{
			const string __id = "addItems.(Ljava/util/Collection;)V";
			// Converts the managed collection into a JNI local reference for the call. The finally
			// block below releases it.
			IntPtr native_items = global::Android.Runtime.JavaCollection.ToLocalJniHandle (items);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_items);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_items);
			}
		}

		static Delegate cb_clearItems;
#pragma warning disable 0169
		static Delegate GetClearItemsHandler ()
		{
			if (cb_clearItems == null)
				cb_clearItems = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearItems);
			return cb_clearItems;
		}

		static void n_ClearItems (IntPtr jnienv, IntPtr native__this)
		{
			// Uses the same peer lookup as the other n_ methods. clearItems has no arguments and
			// no result, so only the peer is needed.
			global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.PreCachingAlgorithmDecorator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ClearItems ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/method[@name='clearItems' and count(parameter)=0]"
		[Register ("clearItems", "()V", "GetClearItemsHandler")]
		public virtual unsafe void ClearItems ()
		{
			const string __id = "clearItems.()V";


			try {
				// clearItems takes no parameters, so null is passed in place of an argument array.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_getClusters_D;
#pragma warning disable 0169
		static Delegate GetGetClusters_DHandler ()
		{
			if (cb_getClusters_D == null)
				cb_getClusters_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_GetClusters_D);
			return cb_getClusters_D;
		}

		// zoom arrives as a JNI double and is passed through unchanged. The managed result is
		// turned back into a java.util.Set reference, because the Java signature promises a Set.
		static IntPtr n_GetClusters_D (IntPtr jnienv, IntPtr native__this, double zoom)
		{
			return global::Android.Runtime.JavaSet.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.PreCachingAlgorithmDecorator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetClusters (zoom));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/method[@name='getClusters' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("getClusters", "(D)Ljava/util/Set;", "GetGetClusters_DHandler")]
		public virtual unsafe global::System.Collections.ICollection GetClusters (double zoom)
		{
			const string __id = "getClusters.(D)Ljava/util/Set;";

			// A double needs no reference, so the buffer is filled before try and nothing has to
			// be released. For example, GetClusters(12.5) sends 12.5 as the single D argument of
			// "(D)Ljava/util/Set;".
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (zoom);
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java method returns a Set, so the result is wrapped as JavaSet even though
				// the declared C# type is ICollection.
				return global::Android.Runtime.JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		static void n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item)
		{
			// Uses the same lookup as the add path: the peer comes from native__this, and the item
			// comes from native_item while Java keeps ownership of both.
			var __this = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Utils.Clustering.Algorithm.PreCachingAlgorithmDecorator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var item = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_item, JniHandleOwnership.DoNotTransfer);
			__this.RemoveItem (item);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator']/method[@name='removeItem' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.ClusterItem']]"
		[Register ("removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe void RemoveItem (Java.Lang.Object item)
		{
			const string __id = "removeItem.(Lcom/google/maps/android/clustering/ClusterItem;)V";
			// A null item becomes a zero handle, and Java receives it as null.
			IntPtr native_item = JNIEnv.ToLocalJniHandle (item);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_item);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The release is in finally so the local reference for the item is freed whether
				// or not removeItem throws.
				JNIEnv.DeleteLocalRef (native_item);
			}
		}

	}
}

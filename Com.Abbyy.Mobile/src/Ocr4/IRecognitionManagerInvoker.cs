/*
 * Wraps a Java object that implements the RecognitionManager interface so managed code can call it
 * as IRecognitionManager, and gives Java a path back into a managed implementation of the same
 * interface. Each interface member appears as one set of pieces. There is a static delegate cache
 * with a getter that builds it, a static n_ entry point that Java reaches, and a public member
 * that looks up a JNI method ID once per instance and then invokes the Java method. The
 * constructor checks the handle against the interface class and keeps a global reference to the
 * object's runtime class, which every lookup uses and Dispose releases. Managed arguments become
 * JNI handles or primitives, and returned handles are wrapped with ownership taken over.
 */
using System;
using Android.Runtime;

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionManager", DoNotGenerateAcw=true)]
	internal class IRecognitionManagerInvoker : Java.Lang.Object, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager {

		/// <summary>
		/// Shared JNI member table for the Java interface type. It is static, so every invoker
		/// instance uses the same one. It supplies the JniPeerType that java_class_ref reads and
		/// the ManagedPeerType that ThresholdType returns.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("com/abbyy/mobile/ocr4/RecognitionManager", typeof (IRecognitionManagerInvoker));
		/// <summary>
		/// Returns the shared static table instead of building one per instance, so every invoker
		/// reports the same Java type information.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Handle of the interface's own class, not of the wrapped object's concrete class.
		/// Validate uses it, and Validate runs before any instance exists, which is why this
		/// property is static.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base class the runtime class of the wrapped object, stored in class_ref by the
		/// constructor. It reads zero before the constructor body has run and again after Dispose.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type tied to the member table, which is IRecognitionManagerInvoker
		/// as passed to the JniPeerMembers constructor above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global JNI reference to the wrapped object's runtime class. Every GetMethodID call below
		/// resolves against it, so method IDs come from the concrete class that implements the
		/// interface. This instance owns it: the constructor creates it and Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Turns a raw JNI handle into an IRecognitionManager through the runtime's object lookup.
		/// transfer decides whether the resulting wrapper takes over the handle's reference or
		/// leaves it with the caller.
		/// </summary>
		public static global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (handle, transfer);
		}

		/// <summary>
		/// Guard applied to the handle before the base constructor sees it. When the Java object is
		/// an instance of the interface class, the same handle comes back unchanged. Otherwise an
		/// exception is thrown and construction stops before any reference is taken.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// IsInstanceOf tests against the interface class, so an object of any class that
			// implements it passes. For an object that fails, such as a java.lang.String, the
			// message names java.lang.String as the source type and the interface's Java name as
			// the target.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.ocr4.RecognitionManager"));
			// The handle is returned as it came in, which lets Validate sit directly inside the
			// base(...) argument list.
			return handle;
		}

		/// <summary>
		/// Releases the per-instance class reference first and then lets the base release the
		/// object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero test keeps a second Dispose call from deleting the same global reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroed so that a repeated Dispose skips the delete and ThresholdClass reports zero
			// afterwards. Method IDs already cached in the id_ fields stay as they are.
			this.class_ref = IntPtr.Zero;
			// Base disposal runs last, after the class reference is gone, which mirrors the order
			// of construction in reverse.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base call, so an incompatible handle throws before the base
		/// constructor stores it. transfer is passed on unchanged to decide ownership of the
		/// handle.
		/// </summary>
		public IRecognitionManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Asks JNI for the class of the object the base now holds. The result is a local
			// reference, valid only in the current native frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoted to a global reference so it outlives this constructor and stays usable for
			// every later method-ID lookup made through this instance.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local copy is freed at once. Otherwise it would occupy a slot in the thread's
			// limited local reference table until the frame ends.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed entry of isSearchSmallTextModeEnabled. It is
		/// static and built on first request, so all instances share one.
		/// </summary>
		static Delegate cb_isSearchSmallTextModeEnabled;
		/// <summary>
		/// Per-instance cache of the JNI method ID for isSearchSmallTextModeEnabled. It stays zero
		/// until the property is first read.
		/// </summary>
		IntPtr id_isSearchSmallTextModeEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once. JNINativeWrapper.CreateDelegate wraps
		/// n_IsSearchSmallTextModeEnabled in a delegate shaped (env, this) → bool that can be
		/// handed to the Java runtime. No member of this class calls this getter, which is why the
		/// unused-member warning is silenced around the block.
		/// </summary>
		static Delegate GetIsSearchSmallTextModeEnabledHandler ()
		{
			// The null test makes creation lazy. If two threads reach it together, each may build
			// a delegate and the later assignment is the one kept.
			if (cb_isSearchSmallTextModeEnabled == null)
				cb_isSearchSmallTextModeEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSearchSmallTextModeEnabled);
			return cb_isSearchSmallTextModeEnabled;
		}

		/// <summary>
		/// Entry point used when Java calls isSearchSmallTextModeEnabled on an object backed by a
		/// managed implementation. It finds the managed peer for native__this without taking
		/// ownership of the handle, then returns that peer's property as the JNI boolean.
		/// </summary>
		static bool n_IsSearchSmallTextModeEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSearchSmallTextModeEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java getter. The signature "()Z" means no arguments and a boolean result,
		/// which CallBooleanMethod returns directly with no object wrapping or reference to free.
		/// </summary>
		public bool IsSearchSmallTextModeEnabled {
			get {
				// Resolved on the first read and reused afterwards. The lookup goes through
				// class_ref, so a first read after Dispose has zeroed it has no class to resolve
				// against.
				if (id_isSearchSmallTextModeEnabled == IntPtr.Zero)
					id_isSearchSmallTextModeEnabled = JNIEnv.GetMethodID (class_ref, "isSearchSmallTextModeEnabled", "()Z");
				return JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_isSearchSmallTextModeEnabled);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getRecognitionConfiguration entry, created on
		/// first request.
		/// </summary>
		static Delegate cb_getRecognitionConfiguration;
		/// <summary>
		/// Per-instance JNI method ID for getRecognitionConfiguration, filled on the first property
		/// read.
		/// </summary>
		IntPtr id_getRecognitionConfiguration;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this) → object handle. The returned IntPtr is the JNI reference
		/// Java receives.
		/// </summary>
		static Delegate GetGetRecognitionConfigurationHandler ()
		{
			if (cb_getRecognitionConfiguration == null)
				cb_getRecognitionConfiguration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRecognitionConfiguration);
			return cb_getRecognitionConfiguration;
		}

		/// <summary>
		/// Java-to-managed getter. It reads the managed peer's RecognitionConfiguration and returns
		/// a fresh local reference through ToLocalJniHandle, so Java gets a reference it can use in
		/// that call. A null configuration becomes a null handle.
		/// </summary>
		static IntPtr n_GetRecognitionConfiguration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RecognitionConfiguration);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getRecognitionConfiguration and wraps the returned object as a managed
		/// RecognitionConfiguration.
		/// </summary>
		public global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration RecognitionConfiguration {
			get {
				if (id_getRecognitionConfiguration == IntPtr.Zero)
					id_getRecognitionConfiguration = JNIEnv.GetMethodID (class_ref, "getRecognitionConfiguration", "()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;");
				// CallObjectMethod yields a local reference. TransferLocalRef lets the wrapper
				// take it over and free it, so no DeleteLocalRef is needed here, and a null Java
				// result gives a null property value.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getRecognitionConfiguration), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed calculateFieldQuadrangle entry, shared by all
		/// instances.
		/// </summary>
		static Delegate cb_calculateFieldQuadrangle_arrayLandroid_graphics_Point_;
		/// <summary>
		/// Per-instance JNI method ID for calculateFieldQuadrangle with the Point-array signature.
		/// </summary>
		IntPtr id_calculateFieldQuadrangle_arrayLandroid_graphics_Point_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, array handle) → array handle, with one IntPtr each for the
		/// incoming and returned Java arrays.
		/// </summary>
		static Delegate GetCalculateFieldQuadrangle_arrayLandroid_graphics_Point_Handler ()
		{
			if (cb_calculateFieldQuadrangle_arrayLandroid_graphics_Point_ == null)
				cb_calculateFieldQuadrangle_arrayLandroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CalculateFieldQuadrangle_arrayLandroid_graphics_Point_);
			return cb_calculateFieldQuadrangle_arrayLandroid_graphics_Point_;
		}

		/// <summary>
		/// Java-to-managed path for calculateFieldQuadrangle. It copies the incoming Java array
		/// into a managed array, calls the implementation, and returns its result as a new Java
		/// array. It then writes the possibly changed argument back into the caller's array.
		/// </summary>
		static IntPtr n_CalculateFieldQuadrangle_arrayLandroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the Java Point[] into a managed array. DoNotTransfer leaves the incoming array
			// reference owned by the Java caller.
			global::Android.Graphics.Point[] p0 = (global::Android.Graphics.Point[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.Point));
			// The managed result becomes a new Java array before p0 is written back, so the
			// returned handle is a separate array from the argument.
			IntPtr __ret = JNIEnv.NewArray<global::Android.Graphics.Point> (__this.CalculateFieldQuadrangle (p0));
			// Copies the managed elements back into the Java array, so any element the
			// implementation replaced is visible to the Java caller. The copy is skipped when the
			// argument is null, because there is no array to update.
			if (p0 != null)
				JNIEnv.CopyArray<global::Android.Graphics.Point> (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Managed-to-Java call. It marshals p0 into a new Java array, invokes
		/// calculateFieldQuadrangle, copies that array back into p0, and returns the Java result as
		/// a managed Point[].
		/// </summary>
		public unsafe global::Android.Graphics.Point[] CalculateFieldQuadrangle (global::Android.Graphics.Point[] p0)
		{
			if (id_calculateFieldQuadrangle_arrayLandroid_graphics_Point_ == IntPtr.Zero)
				id_calculateFieldQuadrangle_arrayLandroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "calculateFieldQuadrangle", "([Landroid/graphics/Point;)[Landroid/graphics/Point;");
			// Creates a Java array holding p0's elements as a local reference. This is the one
			// local reference the method itself frees, inside the null check below.
			IntPtr native_p0 = JNIEnv.NewArray<global::Android.Graphics.Point> (p0);
			// One JValue slot, matching the single parameter in
			// "([Landroid/graphics/Point;)[Landroid/graphics/Point;": an array of Point goes in
			// and an array of Point comes out.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The returned Java array is converted to Point[], and GetArray with TransferLocalRef
			// takes over and frees its local reference.
			global::Android.Graphics.Point[] __ret = (global::Android.Graphics.Point[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_calculateFieldQuadrangle_arrayLandroid_graphics_Point_, __args), JniHandleOwnership.TransferLocalRef, typeof (global::Android.Graphics.Point));
			// Example: with four points passed, if the Java method replaces element 2, p0[2] holds
			// the replaced point after this block. The copy and the DeleteLocalRef both sit inside
			// the null check, so only a non-null argument has an array freed here.
			if (p0 != null) {
				JNIEnv.CopyArray<global::Android.Graphics.Point> (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed detectColorsInTextAreas entry.
		/// </summary>
		static Delegate cb_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_;
		/// <summary>
		/// Per-instance JNI method ID for detectColorsInTextAreas, resolved on first call.
		/// </summary>
		IntPtr id_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_;
#pragma warning disable 0169
		/// <summary>
		/// Uses an Action delegate shaped (env, this, areas handle) because the Java method returns
		/// void.
		/// </summary>
		static Delegate GetDetectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Handler ()
		{
			if (cb_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ == null)
				cb_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DetectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_);
			return cb_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the receiver and the text-areas handle without taking
		/// ownership of either and passes the text areas to the managed implementation. The method
		/// is void, so nothing is handed back to Java.
		/// </summary>
		static void n_DetectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DetectColorsInTextAreas (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java detectColorsInTextAreas with one text-areas object. The "V" at the end of
		/// its signature means no result, so CallVoidMethod is used.
		/// </summary>
		public unsafe void DetectColorsInTextAreas (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p0)
		{
			if (id_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ == IntPtr.Zero)
				id_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ = JNIEnv.GetMethodID (class_ref, "detectColorsInTextAreas", "(Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;)V");
			JValue* __args = stackalloc JValue [1];
			// A null p0 is sent as a null Java reference instead of being dereferenced, so null
			// reaches the Java method unchanged.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_detectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_, __args);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed estimateFrameQuality entry.
		/// </summary>
		static Delegate cb_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_;
		/// <summary>
		/// Per-instance JNI method ID for estimateFrameQuality with the image, int, int, Rect
		/// signature.
		/// </summary>
		IntPtr id_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, int, int, Rect) → int. It mirrors the signature's two
		/// ints sitting between the object arguments, and the two primitives need no handle
		/// conversion.
		/// </summary>
		static Delegate GetEstimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_Handler ()
		{
			if (cb_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_ == null)
				cb_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, int>) n_EstimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_);
			return cb_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the image and Rect handles without taking ownership,
		/// passes the two ints through unchanged, and returns the implementation's int as the JNI
		/// result.
		/// </summary>
		static int n_EstimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect p3 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_p3, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.EstimateFrameQuality (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Managed-to-Java call with four arguments in signature order (NV21Image, two ints, Rect).
		/// The int result comes back directly from CallIntMethod.
		/// </summary>
		public unsafe int EstimateFrameQuality (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, int p1, int p2, global::Android.Graphics.Rect p3)
		{
			if (id_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_ == IntPtr.Zero)
				id_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_ = JNIEnv.GetMethodID (class_ref, "estimateFrameQuality", "(Lcom/abbyy/mobile/ocr4/NV21Image;IILandroid/graphics/Rect;)I");
			// Four slots filled by position, since JNI reads them in signature order. Example:
			// EstimateFrameQuality(img, 640, 480, rect) puts img's handle in slot 0, 640 in slot
			// 1, 480 in slot 2 and rect's handle in slot 3.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// The Rect is passed by reference, and a null Rect becomes a null Java reference.
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			int __ret = JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_estimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_, __args);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Bitmap overload of the Java-to-managed extractBarcodes entry.
		/// </summary>
		static Delegate cb_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for the Bitmap overload only. Each extractBarcodes overload keeps its own
		/// field, because the JNI signature, not the name, selects the Java method.
		/// </summary>
		IntPtr id_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, callback) → layout handle.
		/// </summary>
		static Delegate GetExtractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ExtractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for extractBarcodes(Bitmap, callback). It wraps both handles
		/// without taking ownership, calls the managed overload, and returns the layout as a new
		/// local reference, or a null handle for a null layout.
		/// </summary>
		static IntPtr n_ExtractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.ExtractBarcodes (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java extractBarcodes taking a Bitmap and a callback and returning a
		/// MocrLayout.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout ExtractBarcodes (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "extractBarcodes", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			JValue* __args = stackalloc JValue [2];
			// Bitmap handle, or a null reference when p0 is null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The callback goes to Java as the handle of its Java peer, so Java-side code calls it
			// through that object.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The result's local reference is taken over by the wrapper, so the method returns
			// without any reference cleanup of its own.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_extractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the NV21Image overload of the Java-to-managed extractBarcodes entry.
		/// </summary>
		static Delegate cb_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Separate method ID from the Bitmap overload, since the two signatures differ in their
		/// first parameter.
		/// </summary>
		IntPtr id_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Same delegate shape as the Bitmap overload. Only what the first handle refers to
		/// differs.
		/// </summary>
		static Delegate GetExtractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ExtractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for extractBarcodes(NV21Image, callback). It mirrors the Bitmap
		/// variant except that the first handle is wrapped as NV21Image.
		/// </summary>
		static IntPtr n_ExtractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.ExtractBarcodes (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls extractBarcodes with an NV21Image frame and a callback. The layout result is
		/// wrapped as in the other overloads.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout ExtractBarcodes (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			// The signature differs from the Bitmap overload only in its first parameter.
			// Resolving with the wrong string would bind the other Java overload or fail.
			if (id_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "extractBarcodes", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_extractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the stream overload of the Java-to-managed extractBarcodes entry.
		/// </summary>
		static Delegate cb_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for extractBarcodes(InputStream, ImageLoadingOptions, callback).
		/// </summary>
		IntPtr id_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, stream, options, callback) → layout handle.
		/// </summary>
		static Delegate GetExtractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ExtractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for the stream overload. It gives the managed implementation a .NET
		/// Stream built over the Java InputStream, plus the wrapped options and callback.
		/// </summary>
		static IntPtr n_ExtractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// InputStreamInvoker presents the Java InputStream as a System.IO.Stream.
			// DoNotTransfer leaves the stream reference owned by the Java caller.
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.ExtractBarcodes (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stream overload. The .NET stream has to become a Java InputStream before the call, and
		/// the temporary reference created for it is freed once the call returns.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout ExtractBarcodes (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "extractBarcodes", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			// InputStreamAdapter wraps the managed Stream in a Java InputStream and returns a
			// local reference that this method owns.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [3];
			// The adapted stream handle goes in slot 0, ahead of the options and callback, as the
			// signature requires.
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_extractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed only after CallObjectMethod has returned, because the reference must stay
			// valid while the Java method reads from the stream.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed findTextOnPhoto entry.
		/// </summary>
		static Delegate cb_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Per-instance JNI method ID for findTextOnPhoto(Bitmap, callback).
		/// </summary>
		IntPtr id_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, callback) → text-areas handle.
		/// </summary>
		static Delegate GetFindTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_FindTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for findTextOnPhoto. It wraps the bitmap and callback, calls the
		/// implementation, and returns the MocrTextAreasOnPhoto result as a new local reference.
		/// </summary>
		static IntPtr n_FindTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto __ret = __this.FindTextOnPhoto (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java findTextOnPhoto with a Bitmap and a callback and wraps the
		/// MocrTextAreasOnPhoto it returns.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto FindTextOnPhoto (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "findTextOnPhoto", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// TransferLocalRef hands the returned local reference to the wrapper, and a null Java
			// result gives a null return value.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_findTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed findTextOnVideo entry.
		/// </summary>
		static Delegate cb_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Per-instance JNI method ID for findTextOnVideo with the NV21Image, boolean, callback
		/// signature.
		/// </summary>
		IntPtr id_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, bool, callback) → handle. The bool sits in the middle,
		/// matching the "Z" in the signature.
		/// </summary>
		static Delegate GetFindTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr, IntPtr>) n_FindTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. The JNI boolean arrives as a managed bool and is passed on as is.
		/// Only the two object handles are wrapped, both without taking ownership.
		/// </summary>
		static IntPtr n_FindTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto __ret = __this.FindTextOnVideo (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java findTextOnVideo with a frame, a flag and a callback, and returns the text
		/// areas it reports.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto FindTextOnVideo (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, bool p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "findTextOnVideo", "(Lcom/abbyy/mobile/ocr4/NV21Image;ZLcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Slot 1 carries the flag as a JNI boolean between the two object handles, matching
			// the order "L...;Z L...;" in the signature.
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_findTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed hasTextOnVideo entry.
		/// </summary>
		static Delegate cb_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Per-instance JNI method ID for hasTextOnVideo(NV21Image, callback).
		/// </summary>
		IntPtr id_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, callback) → Rect handle.
		/// </summary>
		static Delegate GetHasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_HasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for hasTextOnVideo. The managed Rect result goes back as a local
		/// reference, and a null Rect becomes a null handle.
		/// </summary>
		static IntPtr n_HasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect __ret = __this.HasTextOnVideo (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java hasTextOnVideo and wraps its Rect result. The method reports through a
		/// possibly null Rect instead of a boolean, so callers test the return value for null.
		/// </summary>
		public unsafe global::Android.Graphics.Rect HasTextOnVideo (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "hasTextOnVideo", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Landroid/graphics/Rect;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The returned Rect's local reference is taken over by the wrapper.
			global::Android.Graphics.Rect __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_hasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed performFastMotionEstimation entry.
		/// </summary>
		static Delegate cb_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_;
		/// <summary>
		/// Per-instance JNI method ID for performFastMotionEstimation with two NV21Image
		/// parameters.
		/// </summary>
		IntPtr id_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, image) → Point handle.
		/// </summary>
		static Delegate GetPerformFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Handler ()
		{
			if (cb_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_ == null)
				cb_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_PerformFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_);
			return cb_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps both frames without taking ownership, calls the
		/// implementation, and returns its Point as a new local reference.
		/// </summary>
		static IntPtr n_PerformFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Point __ret = __this.PerformFastMotionEstimation (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java performFastMotionEstimation with two frames, p0 then p1, and wraps the
		/// Point it returns. Swapping the arguments changes which frame the Java side receives
		/// first.
		/// </summary>
		public unsafe global::Android.Graphics.Point PerformFastMotionEstimation (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.NV21Image p1)
		{
			if (id_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_ == IntPtr.Zero)
				id_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_ = JNIEnv.GetMethodID (class_ref, "performFastMotionEstimation", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/NV21Image;)Landroid/graphics/Point;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The Point's local reference passes to the wrapper, and a null Java result gives
			// null.
			global::Android.Graphics.Point __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_performFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed performMotionCorrection entry.
		/// </summary>
		static Delegate cb_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z;
		/// <summary>
		/// Per-instance JNI method ID for performMotionCorrection with two frames, text areas and a
		/// boolean.
		/// </summary>
		IntPtr id_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, image, areas, bool) → handle. The result is an object
		/// handle because the Java method returns a boxed Boolean.
		/// </summary>
		static Delegate GetPerformMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZHandler ()
		{
			if (cb_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z == null)
				cb_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_PerformMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z);
			return cb_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the three object handles, passes the bool through, and
		/// returns the managed Java.Lang.Boolean as a local reference.
		/// </summary>
		static IntPtr n_PerformMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Boolean __ret = __this.PerformMotionCorrection (p0, p1, p2, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java performMotionCorrection. Its result type in the signature is
		/// java/lang/Boolean, an object, so the answer can be true, false or null rather than a
		/// plain bool.
		/// </summary>
		public unsafe global::Java.Lang.Boolean PerformMotionCorrection (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.NV21Image p1, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p2, bool p3)
		{
			if (id_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z == IntPtr.Zero)
				id_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z = JNIEnv.GetMethodID (class_ref, "performMotionCorrection", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;Z)Ljava/lang/Boolean;");
			// Four slots in signature order: two frames, the text areas, then the boolean flag.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JValue (p3);
			// CallObjectMethod is used instead of CallBooleanMethod because the result is a boxed
			// Boolean object. The wrapper takes over its local reference.
			global::Java.Lang.Boolean __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_performMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Z, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed performMotionCorrectionFreeContext entry.
		/// </summary>
		static Delegate cb_performMotionCorrectionFreeContext;
		/// <summary>
		/// Per-instance JNI method ID for performMotionCorrectionFreeContext.
		/// </summary>
		IntPtr id_performMotionCorrectionFreeContext;
#pragma warning disable 0169
		/// <summary>
		/// Action delegate shaped (env, this): no arguments and no result.
		/// </summary>
		static Delegate GetPerformMotionCorrectionFreeContextHandler ()
		{
			if (cb_performMotionCorrectionFreeContext == null)
				cb_performMotionCorrectionFreeContext = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PerformMotionCorrectionFreeContext);
			return cb_performMotionCorrectionFreeContext;
		}

		/// <summary>
		/// Java-to-managed path. It finds the managed peer and calls its
		/// PerformMotionCorrectionFreeContext, with nothing to marshal either way.
		/// </summary>
		static void n_PerformMotionCorrectionFreeContext (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PerformMotionCorrectionFreeContext ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java performMotionCorrectionFreeContext. With signature "()V" there is no
		/// argument block, so the short CallVoidMethod form is used.
		/// </summary>
		public void PerformMotionCorrectionFreeContext ()
		{
			if (id_performMotionCorrectionFreeContext == IntPtr.Zero)
				id_performMotionCorrectionFreeContext = JNIEnv.GetMethodID (class_ref, "performMotionCorrectionFreeContext", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_performMotionCorrectionFreeContext);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed
		/// performMotionCorrectionSetCurrentFrameAsNewReference entry.
		/// </summary>
		static Delegate cb_performMotionCorrectionSetCurrentFrameAsNewReference;
		/// <summary>
		/// Per-instance JNI method ID for performMotionCorrectionSetCurrentFrameAsNewReference.
		/// </summary>
		IntPtr id_performMotionCorrectionSetCurrentFrameAsNewReference;
#pragma warning disable 0169
		/// <summary>
		/// Action delegate shaped (env, this), like the other parameterless void members.
		/// </summary>
		static Delegate GetPerformMotionCorrectionSetCurrentFrameAsNewReferenceHandler ()
		{
			if (cb_performMotionCorrectionSetCurrentFrameAsNewReference == null)
				cb_performMotionCorrectionSetCurrentFrameAsNewReference = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PerformMotionCorrectionSetCurrentFrameAsNewReference);
			return cb_performMotionCorrectionSetCurrentFrameAsNewReference;
		}

		/// <summary>
		/// Java-to-managed path that calls the managed peer's
		/// PerformMotionCorrectionSetCurrentFrameAsNewReference.
		/// </summary>
		static void n_PerformMotionCorrectionSetCurrentFrameAsNewReference (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PerformMotionCorrectionSetCurrentFrameAsNewReference ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java method of the same name. It takes no arguments and returns nothing, so it
		/// acts only through state held on the Java object.
		/// </summary>
		public void PerformMotionCorrectionSetCurrentFrameAsNewReference ()
		{
			if (id_performMotionCorrectionSetCurrentFrameAsNewReference == IntPtr.Zero)
				id_performMotionCorrectionSetCurrentFrameAsNewReference = JNIEnv.GetMethodID (class_ref, "performMotionCorrectionSetCurrentFrameAsNewReference", "()V");
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_performMotionCorrectionSetCurrentFrameAsNewReference);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed performMotionCorrectionWithContext entry.
		/// </summary>
		static Delegate cb_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI;
		/// <summary>
		/// Per-instance JNI method ID for performMotionCorrectionWithContext, whose signature ends
		/// in a boolean and an int.
		/// </summary>
		IntPtr id_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, image, areas, bool, int) → Boolean handle.
		/// </summary>
		static Delegate GetPerformMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZIHandler ()
		{
			if (cb_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI == null)
				cb_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, int, IntPtr>) n_PerformMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI);
			return cb_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the two frames and the text areas, passes the bool and
		/// int unchanged, and returns the boxed Boolean as a local reference.
		/// </summary>
		static IntPtr n_PerformMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3, int p4)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Boolean __ret = __this.PerformMotionCorrectionWithContext (p0, p1, p2, p3, p4);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java performMotionCorrectionWithContext. It takes the same first four
		/// arguments as PerformMotionCorrection plus a trailing int, and likewise returns a boxed
		/// Boolean that may be null.
		/// </summary>
		public unsafe global::Java.Lang.Boolean PerformMotionCorrectionWithContext (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.NV21Image p1, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p2, bool p3, int p4)
		{
			if (id_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI == IntPtr.Zero)
				id_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI = JNIEnv.GetMethodID (class_ref, "performMotionCorrectionWithContext", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;ZI)Ljava/lang/Boolean;");
			// Five slots: three object handles, then the boolean in slot 3 and the int in slot 4,
			// in the order "ZI" gives in the signature.
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			// The boxed Boolean comes back as an object reference that the wrapper takes over.
			global::Java.Lang.Boolean __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_performMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZI, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Bitmap overload of the Java-to-managed recognizeBarcode entry.
		/// </summary>
		static Delegate cb_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeBarcode(Bitmap, callback). The stream overload has its own field.
		/// </summary>
		IntPtr id_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, callback) → barcode handle.
		/// </summary>
		static Delegate GetRecognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for recognizeBarcode(Bitmap, callback). It returns the managed
		/// MocrBarcode as a new local reference.
		/// </summary>
		static IntPtr n_RecognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode __ret = __this.RecognizeBarcode (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeBarcode with a Bitmap and a callback and wraps the MocrBarcode
		/// result.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode RecognizeBarcode (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeBarcode", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBarcode;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The barcode's local reference passes to the wrapper, and a null Java result becomes
			// null.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the stream overload of the Java-to-managed recognizeBarcode entry.
		/// </summary>
		static Delegate cb_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeBarcode(InputStream, ImageLoadingOptions, callback).
		/// </summary>
		IntPtr id_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, stream, options, callback) → barcode handle.
		/// </summary>
		static Delegate GetRecognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. The Java InputStream is presented to the managed implementation as
		/// a System.IO.Stream, without taking ownership of the stream reference.
		/// </summary>
		static IntPtr n_RecognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode __ret = __this.RecognizeBarcode (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stream overload of RecognizeBarcode. It follows the same adapt, call and free order as
		/// the other stream overloads in this class.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode RecognizeBarcode (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeBarcode", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBarcode;");
			// Local reference to a Java InputStream built over p0. This method owns it and must
			// free it.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed after the Java call has finished with the stream. Moving this above
			// CallObjectMethod would hand Java an invalid reference.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Bitmap overload of the Java-to-managed recognizeBusinessCard
		/// entry.
		/// </summary>
		static Delegate cb_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeBusinessCard(Bitmap, callback), one of three overloads that each
		/// keep their own ID.
		/// </summary>
		IntPtr id_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, callback) → business-card handle.
		/// </summary>
		static Delegate GetRecognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for recognizeBusinessCard(Bitmap, callback). It returns the
		/// MocrBusinessCard as a local reference, or a null handle.
		/// </summary>
		static IntPtr n_RecognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard __ret = __this.RecognizeBusinessCard (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeBusinessCard with a Bitmap and a callback and wraps the
		/// MocrBusinessCard result.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard RecognizeBusinessCard (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeBusinessCard", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Ownership of the returned local reference moves to the wrapper.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the NV21Image overload of the Java-to-managed recognizeBusinessCard
		/// entry.
		/// </summary>
		static Delegate cb_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeBusinessCard(NV21Image, callback).
		/// </summary>
		IntPtr id_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Same delegate shape as the Bitmap overload, with the first handle referring to a frame
		/// instead of a bitmap.
		/// </summary>
		static Delegate GetRecognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the NV21Image and the callback and returns the managed
		/// business card as a local reference.
		/// </summary>
		static IntPtr n_RecognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard __ret = __this.RecognizeBusinessCard (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeBusinessCard with an NV21Image frame and a callback.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard RecognizeBusinessCard (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			// The signature string picks the NV21Image overload. Its first parameter type is the
			// only difference from the Bitmap overload's string.
			if (id_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeBusinessCard", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the stream overload of the Java-to-managed recognizeBusinessCard
		/// entry.
		/// </summary>
		static Delegate cb_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeBusinessCard(InputStream, ImageLoadingOptions, callback).
		/// </summary>
		IntPtr id_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, stream, options, callback) → business-card handle.
		/// </summary>
		static Delegate GetRecognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the Java stream as a System.IO.Stream and passes it to
		/// the managed implementation with the options and callback.
		/// </summary>
		static IntPtr n_RecognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard __ret = __this.RecognizeBusinessCard (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stream overload of RecognizeBusinessCard. It converts p0 to a temporary Java
		/// InputStream, calls, and frees the temporary reference.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard RecognizeBusinessCard (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeBusinessCard", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;");
			// The adapter's local reference belongs to this method until the DeleteLocalRef below.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			// Released only after the result has been wrapped, by which time Java no longer needs
			// the stream reference for this call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Bitmap-only overload of the Java-to-managed recognizeText entry.
		/// </summary>
		static Delegate cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeText(Bitmap, callback). Four recognizeText overloads exist here,
		/// each with its own ID field.
		/// </summary>
		IntPtr id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, callback) → layout handle.
		/// </summary>
		static Delegate GetRecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for recognizeText(Bitmap, callback). It returns the managed
		/// MocrLayout as a new local reference.
		/// </summary>
		static IntPtr n_RecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.RecognizeText (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeText with a whole Bitmap and a callback and wraps the MocrLayout
		/// result.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeText", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The layout's local reference is taken over by the wrapper, and a null result becomes
			// null.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Bitmap-plus-region overload of the Java-to-managed recognizeText
		/// entry.
		/// </summary>
		static Delegate cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeText(Bitmap, MocrImageRegion, callback).
		/// </summary>
		IntPtr id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, region, callback) → layout handle.
		/// </summary>
		static Delegate GetRecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the bitmap, the region and the callback without taking
		/// ownership and returns the layout as a local reference.
		/// </summary>
		static IntPtr n_RecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.RecognizeText (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeText with a Bitmap, a MocrImageRegion and a callback.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeText", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The region goes in slot 1, between bitmap and callback. A null region becomes a null
			// Java reference, which is still a separate overload from the two-argument one.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the NV21Image overload of the Java-to-managed recognizeText entry.
		/// </summary>
		static Delegate cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeText(NV21Image, callback).
		/// </summary>
		IntPtr id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, callback) → layout handle.
		/// </summary>
		static Delegate GetRecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path for recognizeText(NV21Image, callback). The result goes back as a
		/// local reference.
		/// </summary>
		static IntPtr n_RecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.RecognizeText (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeText with an NV21Image frame and a callback and wraps the
		/// layout.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1)
		{
			if (id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeText", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the NV21Image-plus-region overload of the Java-to-managed
		/// recognizeText entry.
		/// </summary>
		static Delegate cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeText(NV21Image, MocrImageRegion, callback).
		/// </summary>
		IntPtr id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, image, region, callback) → layout handle.
		/// </summary>
		static Delegate GetRecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the frame, region and callback and returns the managed
		/// layout as a local reference.
		/// </summary>
		static IntPtr n_RecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.NV21Image p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.NV21Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.RecognizeText (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeText with a frame, a region and a callback.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeText", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the stream overload of the Java-to-managed recognizeText entry.
		/// </summary>
		static Delegate cb_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		/// <summary>
		/// Method ID for recognizeText(InputStream, ImageLoadingOptions, callback).
		/// </summary>
		IntPtr id_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, stream, options, callback) → layout handle.
		/// </summary>
		static Delegate GetRecognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler ()
		{
			if (cb_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == null)
				cb_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RecognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_);
			return cb_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_;
		}

		/// <summary>
		/// Java-to-managed path. The Java InputStream reaches the managed implementation as a
		/// System.IO.Stream, and the returned layout goes back as a local reference.
		/// </summary>
		static IntPtr n_RecognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.RecognizeText (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stream overload of RecognizeText. It uses the same adapt, call and free sequence as the
		/// stream overloads of ExtractBarcodes, RecognizeBarcode and RecognizeBusinessCard.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2)
		{
			if (id_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ == IntPtr.Zero)
				id_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_ = JNIEnv.GetMethodID (class_ref, "recognizeText", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			// Temporary Java InputStream over p0, held as a local reference owned here.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleted after the call; the wrapped result does not depend on this reference.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed recognizeTextRegion entry.
		/// </summary>
		static Delegate cb_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I;
		/// <summary>
		/// Per-instance JNI method ID for recognizeTextRegion, whose signature ends with an int
		/// after the callback.
		/// </summary>
		IntPtr id_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I;
#pragma warning disable 0169
		/// <summary>
		/// Delegate shape (env, this, bitmap, region, callback, int) → layout handle.
		/// </summary>
		static Delegate GetRecognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_IHandler ()
		{
			if (cb_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I == null)
				cb_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_RecognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I);
			return cb_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I;
		}

		/// <summary>
		/// Java-to-managed path. It wraps the three object handles, passes the int unchanged, and
		/// returns the layout as a local reference.
		/// </summary>
		static IntPtr n_RecognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = __this.RecognizeTextRegion (p0, p1, p2, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java recognizeTextRegion with a Bitmap, a region, a callback and a trailing
		/// int.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeTextRegion (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2, int p3)
		{
			if (id_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I == IntPtr.Zero)
				id_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I = JNIEnv.GetMethodID (class_ref, "recognizeTextRegion", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;I)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;");
			// Four slots, with the int last in slot 3. Placing it before the callback would break
			// the positional match with "...RecognitionCallback;I".
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JValue (p3);
			// The returned layout's local reference passes to the wrapper.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_recognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed setRecognizerThreadsCount entry.
		/// </summary>
		static Delegate cb_setRecognizerThreadsCount_I;
		/// <summary>
		/// Per-instance JNI method ID for setRecognizerThreadsCount.
		/// </summary>
		IntPtr id_setRecognizerThreadsCount_I;
#pragma warning disable 0169
		/// <summary>
		/// Action delegate shaped (env, this, int), since the Java method returns nothing.
		/// </summary>
		static Delegate GetSetRecognizerThreadsCount_IHandler ()
		{
			if (cb_setRecognizerThreadsCount_I == null)
				cb_setRecognizerThreadsCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRecognizerThreadsCount_I);
			return cb_setRecognizerThreadsCount_I;
		}

		/// <summary>
		/// Java-to-managed path that passes the int straight to the managed
		/// SetRecognizerThreadsCount.
		/// </summary>
		static void n_SetRecognizerThreadsCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRecognizerThreadsCount (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java setRecognizerThreadsCount. The int is passed unchecked, so the Java side
		/// receives any value given here, including zero or a negative number.
		/// </summary>
		public unsafe void SetRecognizerThreadsCount (int p0)
		{
			if (id_setRecognizerThreadsCount_I == IntPtr.Zero)
				id_setRecognizerThreadsCount_I = JNIEnv.GetMethodID (class_ref, "setRecognizerThreadsCount", "(I)V");
			JValue* __args = stackalloc JValue [1];
			// The single slot holds the count as a JNI int, matching "(I)V".
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setRecognizerThreadsCount_I, __args);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed close entry.
		/// </summary>
		static Delegate cb_close;
		/// <summary>
		/// Per-instance JNI method ID for close.
		/// </summary>
		IntPtr id_close;
#pragma warning disable 0169
		/// <summary>
		/// Action delegate shaped (env, this) for the no-argument close.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Java-to-managed path for close. It reaches the managed implementation through
		/// IRecognitionContextHolder rather than IRecognitionManager.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			((IRecognitionContextHolder) __this).Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java close on the wrapped object. This acts on the Java object and is separate
		/// from Dispose, which releases this wrapper's JNI references.
		/// </summary>
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// Uses the short CallVoidMethod form because "()V" takes no arguments.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_close);
		}

	}
}

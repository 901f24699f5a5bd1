/*
 * Wraps a Java object that implements the capture callback interface so managed code can call it
 * through ITextCaptureServiceCallback, and also routes calls from Java into a managed
 * implementation. Outbound calls (OnFrameProcessed, OnError, OnRequestLatestFrame) find a JNI
 * method ID on class_ref the first time, pack the arguments into a stack JValue array and call
 * CallVoidMethod on Handle. Inbound calls arrive at the static n_ methods. Each n_ method wraps
 * the raw handles as managed objects, calls the managed interface, then copies any array back to
 * Java. The constructor must run first: it validates the handle and creates class_ref, which every
 * later lookup needs, and Dispose releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.Callback']"
	[Register ("com/abbyy/mobile/rtr/ITextCaptureService$Callback", DoNotGenerateAcw=true)]
	internal class ITextCaptureServiceCallbackInvoker : global::Java.Lang.Object, global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback {
		/// <summary>
		/// Peer-member cache keyed by the Java interface's type name; java_class_ref and
		/// JniPeerMembers both read from this one static instance.
		/// </summary>
		internal new static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/rtr/ITextCaptureService$Callback", typeof (ITextCaptureServiceCallbackInvoker));

		/// <summary>
		/// Class reference of the interface itself, shared by all instances and used only by
		/// Validate; it differs from class_ref, which is the concrete runtime class of one wrapped
		/// object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance runtime class, so this is zero before the constructor body runs
		/// and after Dispose.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance: created in the constructor, released in
		/// Dispose, and the class every GetMethodID call resolves against.
		/// </summary>
		IntPtr class_ref;

		public static new ITextCaptureServiceCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITextCaptureServiceCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before the base wrapper takes ownership of it.
		/// </summary>
		internal static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.rtr.ITextCaptureService.Callback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The field is zeroed after the delete, so a repeated Dispose skips DeleteGlobalRef
			// instead of releasing the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITextCaptureServiceCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only until the current JNI
			// frame returns. It is promoted to a global reference for the object's lifetime, and
			// the local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The Register attribute ties the Java method name and signature to the handler-getter
		/// named in its third argument; Java calls land in the n_ method below.
		/// </summary>
		[Android.Runtime.Register ("onFrameProcessed", "([Lcom/abbyy/mobile/rtr/ITextCaptureService$TextLine;Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;)V", "GetOnFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_Handler")]
		unsafe static void n_OnFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// DoNotTransfer is used because these handles belong to the Java caller's frame; the
			// wrappers must not delete them.
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetArray copies the Java array into a new managed TextCaptureServiceTextLine
			// array; edits to that copy are not seen by Java until CopyArray below.
			global::Com.Abbyy.Mobile.Rtr.TextCaptureServiceTextLine[] p0 = (global::Com.Abbyy.Mobile.Rtr.TextCaptureServiceTextLine[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Abbyy.Mobile.Rtr.TextCaptureServiceTextLine));
			global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning p2 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnFrameProcessed (p0, p1, p2);
			// Writes the managed array's elements back into the Java array after the managed
			// handler returns; a null array has nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
		static Delegate cb_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate on the first request and returns the cached one afterwards.
		/// Nothing in this class calls it directly; its name appears only in the Register
		/// attribute, hence warning 0169 is silenced around it.
		/// </summary>
		static Delegate GetOnFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_Handler ()
		{
			if (cb_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_ == null)
				cb_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_);
			return cb_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_;
		public unsafe void OnFrameProcessed (global::Com.Abbyy.Mobile.Rtr.TextCaptureServiceTextLine[] p0, global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus p1, global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning p2)
		{
			if (id_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_ == IntPtr.Zero)
				id_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_ = JNIEnv.GetMethodID (class_ref, "onFrameProcessed", "([Lcom/abbyy/mobile/rtr/ITextCaptureService$TextLine;Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;)V");
			// NewArray creates a Java copy of p0 as a local reference, which is cleaned up below.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			// A null managed argument becomes a zero handle, which Java receives as null.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_, __args);
			// Copies changes the Java callee made to the array back into p0, then frees the local
			// reference; when p0 is null both steps are skipped.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Android.Runtime.Register ("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler")]
		unsafe static void n_OnError_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java exception handle as a managed Java.Lang.Exception, which is null when
			// Java passed null.
			global::Java.Lang.Exception p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}
		static Delegate cb_onError_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetOnError_Ljava_lang_Exception_Handler ()
		{
			if (cb_onError_Ljava_lang_Exception_ == null)
				cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Ljava_lang_Exception_);
			return cb_onError_Ljava_lang_Exception_;
		}
#pragma warning restore 0169

		IntPtr id_onError_Ljava_lang_Exception_;
		public unsafe void OnError (global::Java.Lang.Exception p0)
		{
			// Same lazy lookup as OnFrameProcessed; only an object handle is passed, so there is
			// no local reference to release afterwards.
			if (id_onError_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onError_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Exception;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onError_Ljava_lang_Exception_, __args);
		}

		/// <summary>
		/// The Java signature takes an int and a byte array; the int arrives as a plain value and
		/// needs no conversion.
		/// </summary>
		[Android.Runtime.Register ("onRequestLatestFrame", "(I[B)V", "GetOnRequestLatestFrame_IarrayBHandler")]
		unsafe static void n_OnRequestLatestFrame_IarrayB (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java byte array is copied into a new managed byte[].
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnRequestLatestFrame (p0, p1);
			// Copying back lets bytes the managed handler wrote into p1 reach the Java array the
			// caller passed in.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
		static Delegate cb_onRequestLatestFrame_IarrayB;
#pragma warning disable 0169
		static Delegate GetOnRequestLatestFrame_IarrayBHandler ()
		{
			if (cb_onRequestLatestFrame_IarrayB == null)
				cb_onRequestLatestFrame_IarrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnRequestLatestFrame_IarrayB);
			return cb_onRequestLatestFrame_IarrayB;
		}
#pragma warning restore 0169

		IntPtr id_onRequestLatestFrame_IarrayB;
		public unsafe void OnRequestLatestFrame (int p0, byte[] p1)
		{
			if (id_onRequestLatestFrame_IarrayB == IntPtr.Zero)
				id_onRequestLatestFrame_IarrayB = JNIEnv.GetMethodID (class_ref, "onRequestLatestFrame", "(I[B)V");
			// The managed buffer is copied into a new Java byte array. After the call, its
			// contents are copied back into p1 so bytes written by the Java side become visible.
			// Example: a 4-byte p1 goes out as a 4-element Java array, and all 4 elements are
			// copied back.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod  (Handle, id_onRequestLatestFrame_IarrayB, __args);
			if (p1 != null) {
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}

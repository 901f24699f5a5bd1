/*
 * Lets managed code invoke a Java RecognitionManager.RecognitionCallback that has no managed peer,
 * and lets Java invoke a managed implementation. Outbound calls pack their arguments into a
 * stack-allocated JValue array. They call the Java method through a method ID resolved once
 * against the object's runtime class, which is held as a global reference from construction until
 * Dispose. Inbound calls arrive at the n_ methods, which look up the managed callback and its
 * arguments without taking ownership of any JNI reference and then forward the call. Of the three
 * callbacks, only OnRecognitionProgress returns a value.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Abbyy.Mobile.Ocr4 {
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback", DoNotGenerateAcw=true)]
	internal class IRecognitionManagerRecognitionCallbackInvoker : global::Java.Lang.Object, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback {

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback", typeof (IRecognitionManagerRecognitionCallbackInvoker));

		IntPtr class_ref;

		/// <summary>
		/// Class reference of the callback interface, used only to check handles in Validate.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so a handle whose Java object is not a
			// RecognitionCallback throws InvalidCastException; the message uses the dotted
			// nested-class name, not the $ form of the JNI name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting and then zeroing the field makes a repeated Dispose skip the class
			// reference before the base cleanup runs.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRecognitionManagerRecognitionCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is valid only for the current native frame, so it is kept
			// as a global reference for the wrapper's lifetime and the local one is freed
			// immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_;
		static Delegate GetOnPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_Handler ()
		{
			// Each connector builds its delegate once and caches it in the static field, which
			// also keeps it reachable while native code holds it.
			if (cb_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_ == null)
				cb_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_);
			return cb_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_;
		}

		static void n_OnPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument reference belongs to the Java caller, so it is wrapped with
			// DoNotTransfer; a zero handle becomes a null argument.
			global::Com.Abbyy.Mobile.Ocr4.Layout.MocrPrebuiltLayoutInfo p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrPrebuiltLayoutInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnPrebuiltWordsInfoReady (p0);
		}

		IntPtr id_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_;
		public unsafe void OnPrebuiltWordsInfoReady (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrPrebuiltLayoutInfo p0)
		{
			if (id_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_ == IntPtr.Zero)
				id_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_ = JNIEnv.GetMethodID (class_ref, "onPrebuiltWordsInfoReady", "(Lcom/abbyy/mobile/ocr4/layout/MocrPrebuiltLayoutInfo;)V");
			// Arguments live on the stack only for this call, which is enough because JNI reads
			// them before CallVoidMethod returns; JValue stores the object's handle, or zero for
			// null.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_, __args);
		}

		static Delegate cb_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_;
		static Delegate GetOnRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_Handler ()
		{
			if (cb_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_ == null)
				cb_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, bool>) n_OnRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_);
			return cb_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_;
		}

		static bool n_OnRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The warning object is wrapped without taking ownership, for the same reason as the
			// callback itself.
			global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRecognitionWarning p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRecognitionWarning> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The boolean the managed callback returns is passed back unchanged as the Java
			// method's result.
			return __this.OnRecognitionProgress (p0, p1);
		}

		IntPtr id_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_;
		public unsafe bool OnRecognitionProgress (int p0, global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRecognitionWarning p1)
		{
			if (id_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_ == IntPtr.Zero)
				id_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_ = JNIEnv.GetMethodID (class_ref, "onRecognitionProgress", "(ILcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;)Z");
			// Two slots in parameter order: the int argument first and the warning object's handle
			// second, matching the "(I...;)Z" descriptor.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return JNIEnv.CallBooleanMethod  (Handle, id_onRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_, __args);
		}

		static Delegate cb_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_;
		static Delegate GetOnRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_Handler ()
		{
			if (cb_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_ == null)
				cb_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_);
			return cb_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_;
		}

		static void n_OnRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The rotation value arrives as a Java object reference and is wrapped as a
			// RecognitionManagerRotationType without taking ownership.
			global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRotationType p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRotationType> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRotationTypeDetected (p0);
		}

		IntPtr id_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_;
		public unsafe void OnRotationTypeDetected (global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRotationType p0)
		{
			// Resolved lazily per instance like the other method IDs, with $ marking RotationType
			// as a nested Java class.
			if (id_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_ == IntPtr.Zero)
				id_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_ = JNIEnv.GetMethodID (class_ref, "onRotationTypeDetected", "(Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_, __args);
		}

	}
}

/*
 * Wraps a Java settings object so managed code can read and change its fields through
 * ITextCaptureServiceExtendedSettings properties, and lets Java call a managed implementation of
 * the same interface. Each setting maps a C# property onto a Java getter and setter pair: three
 * booleans and one int, plus SetNamedProperty, which sends a string key and an object value.
 * Outbound accessors find their JNI method ID on class_ref the first time and cache it per
 * instance. Inbound calls arrive at the static n_ methods, which find the managed object behind
 * the Java handle and forward to it. The constructor must set class_ref before any accessor runs,
 * and Dispose releases it.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.ExtendedSettings']"
	[Register ("com/abbyy/mobile/rtr/ITextCaptureService$ExtendedSettings", DoNotGenerateAcw=true)]
	internal class ITextCaptureServiceExtendedSettingsInvoker : global::Java.Lang.Object, global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings {
		/// <summary>
		/// Static peer-member cache for the Java settings interface; java_class_ref and
		/// JniPeerMembers read from it.
		/// </summary>
		internal new static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/rtr/ITextCaptureService$ExtendedSettings", typeof (ITextCaptureServiceExtendedSettingsInvoker));

		/// <summary>
		/// The interface's own class reference, used only by Validate to check that an incoming
		/// handle is an instance of the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is owned by this instance,
		/// created in the constructor and deleted in Dispose; every GetMethodID call below resolves
		/// against it.
		/// </summary>
		IntPtr class_ref;

		public static new ITextCaptureServiceExtendedSettings GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITextCaptureServiceExtendedSettings> (handle, transfer);
		}

		/// <summary>
		/// Called inside the base-constructor argument, so a handle of the wrong type throws
		/// InvalidCastException, naming both classes, before any wrapper state exists.
		/// </summary>
		internal static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.rtr.ITextCaptureService.ExtendedSettings"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose does not release the global
			// reference again, and ThresholdClass reports zero afterwards.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITextCaptureServiceExtendedSettingsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass expires with the current JNI frame, so
			// it is promoted to a global reference and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Entry point for Java reading the flag. The handle is borrowed (DoNotTransfer), and the
		/// managed getter's bool is returned to Java unchanged.
		/// </summary>
		[Android.Runtime.Register ("isCJKVerticalTextEnabled", "()Z", "GetIsCJKVerticalTextEnabledHandler")]
		unsafe static bool n_IsCJKVerticalTextEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CJKVerticalTextEnabled;
		}
		static Delegate cb_isCJKVerticalTextEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate for the Java entry point once and returns the cached one on
		/// later calls. Its name is referenced only from the Register attribute, so warning 0169 is
		/// silenced around it.
		/// </summary>
		static Delegate GetIsCJKVerticalTextEnabledHandler ()
		{
			if (cb_isCJKVerticalTextEnabled == null)
				cb_isCJKVerticalTextEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCJKVerticalTextEnabled);
			return cb_isCJKVerticalTextEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Entry point for Java setting the flag; the Java boolean arrives as a C# bool and goes
		/// straight to the managed setter.
		/// </summary>
		[Android.Runtime.Register ("setCJKVerticalTextEnabled", "(Z)V", "GetSetCJKVerticalTextEnabled_ZHandler")]
		unsafe static void n_SetCJKVerticalTextEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CJKVerticalTextEnabled = p0;
		}
		static Delegate cb_setCJKVerticalTextEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetCJKVerticalTextEnabled_ZHandler ()
		{
			if (cb_setCJKVerticalTextEnabled_Z == null)
				cb_setCJKVerticalTextEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCJKVerticalTextEnabled_Z);
			return cb_setCJKVerticalTextEnabled_Z;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each property keeps separate getter and setter method IDs, looked up independently on
		/// first use; zero means not yet looked up.
		/// </summary>
		IntPtr id_isCJKVerticalTextEnabled;
		IntPtr id_setCJKVerticalTextEnabled_Z;
		/// <summary>
		/// The getter calls CallBooleanMethod with no arguments. The setter packs value into a
		/// one-element stack JValue array and calls CallVoidMethod, so each access is a full JNI
		/// round trip with no managed caching of the value.
		/// </summary>
		public unsafe bool CJKVerticalTextEnabled {
			get {
				if (id_isCJKVerticalTextEnabled == IntPtr.Zero)
					id_isCJKVerticalTextEnabled = JNIEnv.GetMethodID (class_ref, "isCJKVerticalTextEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isCJKVerticalTextEnabled);
			}
			set {
				if (id_setCJKVerticalTextEnabled_Z == IntPtr.Zero)
					id_setCJKVerticalTextEnabled_Z = JNIEnv.GetMethodID (class_ref, "setCJKVerticalTextEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setCJKVerticalTextEnabled_Z, __args);
			}
		}
		/// <summary>
		/// Java-to-managed read of the frame-merging flag, following the same borrowed-handle
		/// pattern as the CJK flag above.
		/// </summary>
		[Android.Runtime.Register ("isFrameMergingEnabled", "()Z", "GetIsFrameMergingEnabledHandler")]
		unsafe static bool n_IsFrameMergingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FrameMergingEnabled;
		}
		static Delegate cb_isFrameMergingEnabled;
#pragma warning disable 0169
		static Delegate GetIsFrameMergingEnabledHandler ()
		{
			if (cb_isFrameMergingEnabled == null)
				cb_isFrameMergingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFrameMergingEnabled);
			return cb_isFrameMergingEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed write of the frame-merging flag.
		/// </summary>
		[Android.Runtime.Register ("setFrameMergingEnabled", "(Z)V", "GetSetFrameMergingEnabled_ZHandler")]
		unsafe static void n_SetFrameMergingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FrameMergingEnabled = p0;
		}
		static Delegate cb_setFrameMergingEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetFrameMergingEnabled_ZHandler ()
		{
			if (cb_setFrameMergingEnabled_Z == null)
				cb_setFrameMergingEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFrameMergingEnabled_Z);
			return cb_setFrameMergingEnabled_Z;
		}
#pragma warning restore 0169

		IntPtr id_isFrameMergingEnabled;
		IntPtr id_setFrameMergingEnabled_Z;
		/// <summary>
		/// Same getter/setter scheme as CJKVerticalTextEnabled, bound to isFrameMergingEnabled and
		/// setFrameMergingEnabled.
		/// </summary>
		public unsafe bool FrameMergingEnabled {
			get {
				if (id_isFrameMergingEnabled == IntPtr.Zero)
					id_isFrameMergingEnabled = JNIEnv.GetMethodID (class_ref, "isFrameMergingEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isFrameMergingEnabled);
			}
			set {
				if (id_setFrameMergingEnabled_Z == IntPtr.Zero)
					id_setFrameMergingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setFrameMergingEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setFrameMergingEnabled_Z, __args);
			}
		}
		/// <summary>
		/// Java-to-managed read of the recognition flag.
		/// </summary>
		[Android.Runtime.Register ("isRecognitionEnabled", "()Z", "GetIsRecognitionEnabledHandler")]
		unsafe static bool n_IsRecognitionEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RecognitionEnabled;
		}
		static Delegate cb_isRecognitionEnabled;
#pragma warning disable 0169
		static Delegate GetIsRecognitionEnabledHandler ()
		{
			if (cb_isRecognitionEnabled == null)
				cb_isRecognitionEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRecognitionEnabled);
			return cb_isRecognitionEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed write of the recognition flag.
		/// </summary>
		[Android.Runtime.Register ("setRecognitionEnabled", "(Z)V", "GetSetRecognitionEnabled_ZHandler")]
		unsafe static void n_SetRecognitionEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RecognitionEnabled = p0;
		}
		static Delegate cb_setRecognitionEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetRecognitionEnabled_ZHandler ()
		{
			if (cb_setRecognitionEnabled_Z == null)
				cb_setRecognitionEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRecognitionEnabled_Z);
			return cb_setRecognitionEnabled_Z;
		}
#pragma warning restore 0169

		IntPtr id_isRecognitionEnabled;
		IntPtr id_setRecognitionEnabled_Z;
		/// <summary>
		/// Same scheme again, bound to isRecognitionEnabled and setRecognitionEnabled with
		/// signatures ()Z and (Z)V.
		/// </summary>
		public unsafe bool RecognitionEnabled {
			get {
				if (id_isRecognitionEnabled == IntPtr.Zero)
					id_isRecognitionEnabled = JNIEnv.GetMethodID (class_ref, "isRecognitionEnabled", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isRecognitionEnabled);
			}
			set {
				if (id_setRecognitionEnabled_Z == IntPtr.Zero)
					id_setRecognitionEnabled_Z = JNIEnv.GetMethodID (class_ref, "setRecognitionEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setRecognitionEnabled_Z, __args);
			}
		}
		/// <summary>
		/// The int setting uses signature ()I. The managed getter's int goes to Java as is, with no
		/// range check in this layer.
		/// </summary>
		[Android.Runtime.Register ("getProcessingThreadsCount", "()I", "GetGetProcessingThreadsCountHandler")]
		unsafe static int n_GetProcessingThreadsCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ProcessingThreadsCount;
		}
		static Delegate cb_getProcessingThreadsCount;
#pragma warning disable 0169
		static Delegate GetGetProcessingThreadsCountHandler ()
		{
			if (cb_getProcessingThreadsCount == null)
				cb_getProcessingThreadsCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetProcessingThreadsCount);
			return cb_getProcessingThreadsCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java's int is passed to the managed setter unchanged; any value, including zero or a
		/// negative one, is handed through.
		/// </summary>
		[Android.Runtime.Register ("setProcessingThreadsCount", "(I)V", "GetSetProcessingThreadsCount_IHandler")]
		unsafe static void n_SetProcessingThreadsCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ProcessingThreadsCount = p0;
		}
		static Delegate cb_setProcessingThreadsCount_I;
#pragma warning disable 0169
		static Delegate GetSetProcessingThreadsCount_IHandler ()
		{
			if (cb_setProcessingThreadsCount_I == null)
				cb_setProcessingThreadsCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProcessingThreadsCount_I);
			return cb_setProcessingThreadsCount_I;
		}
#pragma warning restore 0169

		IntPtr id_getProcessingThreadsCount;
		IntPtr id_setProcessingThreadsCount_I;
		/// <summary>
		/// The getter uses CallIntMethod. The setter wraps value in a JValue, so a count such as 4
		/// reaches setProcessingThreadsCount as the Java int 4, with no checking in this class.
		/// </summary>
		public unsafe int ProcessingThreadsCount {
			get {
				if (id_getProcessingThreadsCount == IntPtr.Zero)
					id_getProcessingThreadsCount = JNIEnv.GetMethodID (class_ref, "getProcessingThreadsCount", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getProcessingThreadsCount);
			}
			set {
				if (id_setProcessingThreadsCount_I == IntPtr.Zero)
					id_setProcessingThreadsCount_I = JNIEnv.GetMethodID (class_ref, "setProcessingThreadsCount", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setProcessingThreadsCount_I, __args);
			}
		}
		/// <summary>
		/// Entry point for Java's setNamedProperty. The key is converted to a managed string and
		/// the value is wrapped as a Java.Lang.Object before both are forwarded.
		/// </summary>
		[Android.Runtime.Register ("setNamedProperty", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetNamedProperty_Ljava_lang_String_Ljava_lang_Object_Handler")]
		unsafe static void n_SetNamedProperty_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString builds a managed copy of the Java string without taking ownership of the
			// borrowed handle.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The value is wrapped as a plain Java.Lang.Object, so the managed side receives it
			// untyped and must cast it to use it.
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetNamedProperty (p0, p1);
		}
		static Delegate cb_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetNamedProperty_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetNamedProperty_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_;
		}
#pragma warning restore 0169

		IntPtr id_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.ExtendedSettings']/method[@name='setNamedProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		public unsafe void SetNamedProperty (string p0, global::Java.Lang.Object p1)
		{
			if (id_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
				id_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setNamedProperty", "(Ljava/lang/String;Ljava/lang/Object;)V");
			// NewString creates a Java string as a local reference. It must stay alive through
			// CallVoidMethod and is deleted only afterwards.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			// A null value is sent as a zero handle, which Java sees as null; the key is converted
			// by NewString whatever its value.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_setNamedProperty_Ljava_lang_String_Ljava_lang_Object_, __args);
			// Releases the temporary Java string right after the call; the value's handle belongs
			// to p1 and is not deleted here.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}
}

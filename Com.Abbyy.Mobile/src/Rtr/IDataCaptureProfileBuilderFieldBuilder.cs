/*
 * Wraps a Java field-builder object so managed code can call its chained setters. It also provides
 * the callbacks Java uses when a managed class implements that interface. Each managed call looks
 * up its Java method ID once per instance on the object's concrete class, converts arguments to
 * JNI values, invokes the method and wraps the returned builder. This lets calls chain as
 * builder.SetName(a).SetRegEx(b). The class reference those lookups depend on is held globally
 * from construction until Dispose.
 */
using System;

using Android.Runtime;

namespace Com.Abbyy.Mobile.Rtr {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='IDataCaptureProfileBuilder']/interface[@name='IFieldBuilder']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder", DoNotGenerateAcw=true)]
	internal class IDataCaptureProfileBuilderFieldBuilderInvoker : global::Java.Lang.Object, IDataCaptureProfileBuilderFieldBuilder {
		/// <summary>
		/// Global reference to the wrapped object's runtime class, used for every GetMethodID call
		/// below.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so the result comes back typed as the builder interface.
		/// </summary>
		public static new IDataCaptureProfileBuilderFieldBuilder GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor initializer, before the base constructor. A handle of any
		/// other Java type fails with InvalidCastException, and the message names its real class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.rtr.IDataCaptureProfileBuilder.IFieldBuilder"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference once and zeroes it, so a second Dispose does not
		/// delete it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the local class reference to a global one so method lookups still work after
		/// the current JNI frame ends, then frees the local reference.
		/// </summary>
		public IDataCaptureProfileBuilderFieldBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache for Java calls to setName on a managed implementation, created on first
		/// request.
		/// </summary>
		static Delegate cb_setName_Ljava_lang_String_;
		static Delegate GetSetName_Ljava_lang_String_Handler ()
		{
			if (cb_setName_Ljava_lang_String_ == null)
				cb_setName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetName_Ljava_lang_String_);
			return cb_setName_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string, calls the managed SetName and returns the builder it yields to
		/// Java as a local reference.
		/// </summary>
		static IntPtr n_SetName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetName (p0));
		}

		/// <summary>
		/// Zero until first use, then holds the Java setName method ID for this instance.
		/// </summary>
		IntPtr id_setName_Ljava_lang_String_;
		public unsafe global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder SetName (string p0)
		{
			if (id_setName_Ljava_lang_String_ == IntPtr.Zero)
				id_setName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setName", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The result is wrapped before the argument string's local reference is deleted, and
			// the wrapper takes over the returned builder reference.
			var __rm = global::Java.Lang.Object.GetObject<Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_setName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for Java calls to setOnValidate on a managed implementation.
		/// </summary>
		static Delegate cb_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_;
		static Delegate GetSetOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_Handler ()
		{
			if (cb_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_ == null)
				cb_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_);
			return cb_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_;
		}

		/// <summary>
		/// Wraps the Java predicate as its managed peer without taking over the reference, then
		/// calls SetOnValidate.
		/// </summary>
		static IntPtr n_SetOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderPredicate p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderPredicate> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnValidate (p0));
		}

		IntPtr id_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_;
		/// <summary>
		/// No temporary Java object is created here. The predicate's existing handle, or
		/// IntPtr.Zero for null, is passed directly, so no local reference needs deleting.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder SetOnValidate (global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderPredicate p0)
		{
			if (id_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_ == IntPtr.Zero)
				id_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_ = JNIEnv.GetMethodID (class_ref, "setOnValidate", "(Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$Predicate;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_setOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for Java calls to setRegEx on a managed implementation.
		/// </summary>
		static Delegate cb_setRegEx_Ljava_lang_String_;
		static Delegate GetSetRegEx_Ljava_lang_String_Handler ()
		{
			if (cb_setRegEx_Ljava_lang_String_ == null)
				cb_setRegEx_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRegEx_Ljava_lang_String_);
			return cb_setRegEx_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the pattern string from Java and returns the resulting builder as a local
		/// reference.
		/// </summary>
		static IntPtr n_SetRegEx_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRegEx (p0));
		}

		IntPtr id_setRegEx_Ljava_lang_String_;
		/// <summary>
		/// Same sequence as SetName. The pattern string becomes a temporary local reference that is
		/// freed after the wrapped result is obtained.
		/// </summary>
		public unsafe global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder SetRegEx (string p0)
		{
			if (id_setRegEx_Ljava_lang_String_ == IntPtr.Zero)
				id_setRegEx_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRegEx", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_setRegEx_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Binds the nested Java interface. Validate uses it through java_class_ref to check handle
		/// types.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder", typeof (IDataCaptureProfileBuilderFieldBuilderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete class of the wrapped object, not the interface.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}

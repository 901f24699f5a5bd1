/*
 * Lets managed code call a Java object that implements the data capture service interface through
 * JNI, and lets Java call a managed implementation of that interface. The constructor checks the
 * handle's Java class and keeps a global reference to the object's runtime class. Each outgoing
 * call looks up its JNI method ID against that class on first use, caches it in an instance field,
 * and then calls the Java method on the wrapped handle. The static n_ methods work the other way:
 * they turn incoming JNI handles into managed peers and call the interface member. Dispose
 * releases the class reference.
 */
using Android.Graphics;
using Android.Runtime;
using Java.Interop;
using System;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Rtr
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']"
	public partial interface IDataCaptureService : IJavaObject, IJavaPeerable, IRecognitionService
	{
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']"
	[global::Android.Runtime.Register("com/abbyy/mobile/rtr/IDataCaptureService", DoNotGenerateAcw = true)]
	internal class IDataCaptureServiceInvoker : global::Java.Lang.Object, IDataCaptureService
	{
		/// <summary>
		/// Ties this wrapper type to the Java interface name; java_class_ref and ThresholdType both
		/// read from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers("com/abbyy/mobile/rtr/IDataCaptureService", typeof(IDataCaptureServiceInvoker));

		/// <summary>
		/// Reference to the interface type itself, used by Validate for the instance check rather
		/// than the object's concrete class.
		/// </summary>
		static IntPtr java_class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Returns class_ref, the runtime class of the wrapped object, not the interface type.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, created in the constructor
		/// and deleted in Dispose; every GetMethodID lookup below resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The transfer argument says whether the returned peer takes over the reference held by
		/// handle.
		/// </summary>
		public static IDataCaptureService GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before the handle is stored. A handle whose
		/// object does not implement the interface throws InvalidCastException naming its actual
		/// Java class, so no wrapper is built for it.
		/// </summary>
		static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.abbyy.mobile.rtr.IDataCaptureService"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it means a second Dispose skips the delete instead of
		/// freeing the same global reference twice.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef(this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public IDataCaptureServiceInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame. Promoting it to a global reference lets class_ref outlive the constructor,
			// and the local one is freed at once so it does not take up a slot in the local
			// reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
			this.class_ref = JNIEnv.NewGlobalRef(local_ref);
			JNIEnv.DeleteLocalRef(local_ref);
		}

		/// <summary>
		/// Built on first request and kept in a static field, so later requests return the same
		/// delegate.
		/// </summary>
		static Delegate cb_getExtendedSettings;
#pragma warning disable 0169
		static Delegate GetGetExtendedSettingsHandler()
		{
			if (cb_getExtendedSettings == null)
				cb_getExtendedSettings = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetExtendedSettings);
			return cb_getExtendedSettings;
		}

		/// <summary>
		/// Handler for calls from Java into a managed implementation. native__this is borrowed
		/// (DoNotTransfer), and the result goes back to the Java caller as a new local JNI handle.
		/// </summary>
		static IntPtr n_GetExtendedSettings(IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.ExtendedSettings);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first call looks up the method ID; after that the cached ID is reused.
		/// </summary>
		IntPtr id_getExtendedSettings;
		public IRecognitionServiceExtendedSettings ExtendedSettings
		{
			get
			{
				if (id_getExtendedSettings == IntPtr.Zero)
					id_getExtendedSettings = JNIEnv.GetMethodID(class_ref, "getExtendedSettings", "()Lcom/abbyy/mobile/rtr/IDataCaptureService$ExtendedSettings;");
				// The Java call returns a local reference, and TransferLocalRef hands ownership of
				// it to the returned managed peer.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IRecognitionServiceExtendedSettings>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_getExtendedSettings), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_configureDataCaptureProfile;
#pragma warning disable 0169
		static Delegate GetConfigureDataCaptureProfileHandler()
		{
			if (cb_configureDataCaptureProfile == null)
				cb_configureDataCaptureProfile = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_ConfigureDataCaptureProfile);
			return cb_configureDataCaptureProfile;
		}

		/// <summary>
		/// Returns the builder from the managed implementation to Java as a new local handle,
		/// without taking over the caller's this reference.
		/// </summary>
		static IntPtr n_ConfigureDataCaptureProfile(IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.ConfigureDataCaptureProfile());
		}
#pragma warning restore 0169

		IntPtr id_configureDataCaptureProfile;
		public IDataCaptureProfileBuilder ConfigureDataCaptureProfile()
		{
			if (id_configureDataCaptureProfile == IntPtr.Zero)
				id_configureDataCaptureProfile = JNIEnv.GetMethodID(class_ref, "configureDataCaptureProfile", "()Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder;");
			// As with ExtendedSettings, the local reference from the call is owned by the returned
			// builder peer.
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilder>(JNIEnv.CallObjectMethod(((global::Java.Lang.Object) this).Handle, id_configureDataCaptureProfile), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setAreaOfInterest_Landroid_graphics_Rect_;
#pragma warning disable 0169
		static Delegate GetSetAreaOfInterest_Landroid_graphics_Rect_Handler()
		{
			if (cb_setAreaOfInterest_Landroid_graphics_Rect_ == null)
				cb_setAreaOfInterest_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetAreaOfInterest_Landroid_graphics_Rect_);
			return cb_setAreaOfInterest_Landroid_graphics_Rect_;
		}

		/// <summary>
		/// The Rect handle belongs to the Java caller, so it is wrapped with DoNotTransfer and not
		/// released here.
		/// </summary>
		static void n_SetAreaOfInterest_Landroid_graphics_Rect_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAreaOfInterest(p0);
		}
#pragma warning restore 0169

		IntPtr id_setAreaOfInterest_Landroid_graphics_Rect_;
		public unsafe void SetAreaOfInterest(global::Android.Graphics.Rect p0)
		{
			if (id_setAreaOfInterest_Landroid_graphics_Rect_ == IntPtr.Zero)
				id_setAreaOfInterest_Landroid_graphics_Rect_ = JNIEnv.GetMethodID(class_ref, "setAreaOfInterest", "(Landroid/graphics/Rect;)V");
			// The argument array lives on the stack only for this call; JNI reads it before
			// CallVoidMethod returns.
			JValue* __args = stackalloc JValue[1];
			// A null Rect goes to Java as a null reference (IntPtr.Zero) instead of being
			// dereferenced for its handle.
			__args[0] = new JValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_setAreaOfInterest_Landroid_graphics_Rect_, __args);
		}

		static Delegate cb_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_;
#pragma warning disable 0169
		static Delegate GetSetDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_Handler()
		{
			if (cb_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_ == null)
				cb_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_);
			return cb_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_;
		}

		static void n_SetDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The debug log object is borrowed from the Java caller, like the Rect in the
			// area-of-interest handler.
			global::Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLog p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLog>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDebugLog(p0);
		}
#pragma warning restore 0169

		IntPtr id_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_;
		public unsafe void SetDebugLog(global::Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLog p0)
		{
			if (id_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_ == IntPtr.Zero)
				id_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_ = JNIEnv.GetMethodID(class_ref, "setDebugLog", "(Lcom/abbyy/mobile/rtr/IRecognitionService$DebugLog;)V");
			JValue* __args = stackalloc JValue[1];
			// A null logger is passed to Java as a null reference.
			__args[0] = new JValue(p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_setDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_, __args);
		}

		static Delegate cb_start_IIILandroid_graphics_Rect_;
#pragma warning disable 0169
		static Delegate GetStart_IIILandroid_graphics_Rect_Handler()
		{
			if (cb_start_IIILandroid_graphics_Rect_ == null)
				cb_start_IIILandroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int, int, IntPtr>)n_Start_IIILandroid_graphics_Rect_);
			return cb_start_IIILandroid_graphics_Rect_;
		}

		/// <summary>
		/// The three ints arrive as plain values, while the Rect arrives as a borrowed handle.
		/// </summary>
		static void n_Start_IIILandroid_graphics_Rect_(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, IntPtr native_p3)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect p3 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect>(native_p3, JniHandleOwnership.DoNotTransfer);
			__this.Start(p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_start_IIILandroid_graphics_Rect_;
		public unsafe void Start(int p0, int p1, int p2, global::Android.Graphics.Rect p3)
		{
			if (id_start_IIILandroid_graphics_Rect_ == IntPtr.Zero)
				id_start_IIILandroid_graphics_Rect_ = JNIEnv.GetMethodID(class_ref, "start", "(IIILandroid/graphics/Rect;)V");
			// Four slots in the order of the Java signature (IIILandroid/graphics/Rect;): three
			// ints, then the Rect handle or a null reference.
			JValue* __args = stackalloc JValue[4];
			__args[0] = new JValue(p0);
			__args[1] = new JValue(p1);
			__args[2] = new JValue(p2);
			__args[3] = new JValue(p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_start_IIILandroid_graphics_Rect_, __args);
		}

		static Delegate cb_stop;
#pragma warning disable 0169
		static Delegate GetStopHandler()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Stop);
			return cb_stop;
		}

		static void n_Stop(IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop();
		}
#pragma warning restore 0169

		IntPtr id_stop;
		public void Stop()
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID(class_ref, "stop", "()V");
			// The call takes no arguments, so the CallVoidMethod overload without an argument
			// array is used.
			JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_stop);
		}

		static Delegate cb_submitRequestedFrame_IarrayB;
#pragma warning disable 0169
		static Delegate GetSubmitRequestedFrame_IarrayBHandler()
		{
			if (cb_submitRequestedFrame_IarrayB == null)
				cb_submitRequestedFrame_IarrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, IntPtr>)n_SubmitRequestedFrame_IarrayB);
			return cb_submitRequestedFrame_IarrayB;
		}

		static void n_SubmitRequestedFrame_IarrayB(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureService __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p1 = (byte[]) JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
			__this.SubmitRequestedFrame(p0, p1);
			// When p1 is null there is nothing to copy back, so the copy is skipped.
			if (p1 != null)
				JNIEnv.CopyArray(p1, native_p1);
		}
#pragma warning restore 0169

		IntPtr id_submitRequestedFrame_IarrayB;
		public unsafe void SubmitRequestedFrame(int p0, byte[] p1)
		{
			if (id_submitRequestedFrame_IarrayB == IntPtr.Zero)
				id_submitRequestedFrame_IarrayB = JNIEnv.GetMethodID(class_ref, "submitRequestedFrame", "(I[B)V");
			// Creates a Java array holding a copy of p1's bytes, as a local reference that must be
			// freed below.
			IntPtr native_p1 = JNIEnv.NewArray(p1);
			try {
				JValue* __args = stackalloc JValue[2];
				__args[0] = new JValue(p0);
				__args[1] = new JValue(native_p1);
				JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_submitRequestedFrame_IarrayB, __args);
			} finally {
				if (p1 != null) {
					JNIEnv.CopyArray(native_p1, p1);
					JNIEnv.DeleteLocalRef(native_p1);
				}
			}
		}
	}
}
#pragma warning restore 1591

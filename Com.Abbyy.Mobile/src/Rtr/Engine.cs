/*
 * Makes a Java engine class usable from managed code through JNI, in both directions. Managed
 * callers get an engine from the static Load. EngineInvoker is the concrete subclass whose
 * overrides forward each abstract member to the Java method named by its JNI signature. Java
 * reaches a managed subclass the other way: each Register attribute names a Get...Handler that
 * builds and caches a delegate, and each n_ method turns raw JNI handles into managed objects,
 * calls the abstract member and hands the result back as a local JNI handle.
 * IEngineSettingsInvoker does the same for the settings interface, and it holds a global class
 * reference until Dispose.
 */
using System;

using Android.Runtime;

namespace Com.Abbyy.Mobile.Rtr {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/Engine", DoNotGenerateAcw=true)]
	public abstract class Engine : global::Java.Lang.Object {
		/// <summary>
		/// Delegate caches for the Java-to-managed callbacks, one per overridable Java method. They
		/// are static, so all instances share them. Each stays null until its Get...Handler first
		/// runs, and later calls reuse it.
		/// </summary>
		static Delegate cb_getExtendedSettings;
		static Delegate cb_createDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_;
		static Delegate cb_createRecognitionCoreAPI;
		static Delegate cb_createTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_;
		static Delegate cb_unload;
		/// <summary>
		/// A subclass supplies this value. When Java calls getExtendedSettings on a managed
		/// subclass, n_GetExtendedSettings reads it and returns it to Java.
		/// </summary>
		public abstract global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings ExtendedSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='getExtendedSettings' and count(parameter)=0]"
			[Register ("getExtendedSettings", "()Lcom/abbyy/mobile/rtr/Engine$EngineSettings;", "GetGetExtendedSettingsHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='createDataCaptureService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.abbyy.mobile.rtr.IDataCaptureService.Callback']]"
		[Register ("createDataCaptureService", "(Ljava/lang/String;Lcom/abbyy/mobile/rtr/IDataCaptureService$Callback;)Lcom/abbyy/mobile/rtr/IDataCaptureService;", "GetCreateDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_Handler")]
		public abstract global::Com.Abbyy.Mobile.Rtr.IDataCaptureService CreateDataCaptureService (string p0, global::Com.Abbyy.Mobile.Rtr.IDataCaptureServiceCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='createRecognitionCoreAPI' and count(parameter)=0]"
		[Register ("createRecognitionCoreAPI", "()Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI;", "GetCreateRecognitionCoreAPIHandler")]
		public abstract global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPI CreateRecognitionCoreAPI ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='createTextCaptureService' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.rtr.ITextCaptureService.Callback']]"
		[Register ("createTextCaptureService", "(Lcom/abbyy/mobile/rtr/ITextCaptureService$Callback;)Lcom/abbyy/mobile/rtr/ITextCaptureService;", "GetCreateTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_Handler")]
		public abstract global::Com.Abbyy.Mobile.Rtr.ITextCaptureService CreateTextCaptureService (global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='unload' and count(parameter)=0]"
		[Register ("unload", "()V", "GetUnloadHandler")]
		public abstract void Unload ();

		/// <summary>
		/// The JNI handle of the Java Engine class, read from the shared _members. It hides the
		/// base member of the same name and also serves as ThresholdClass below.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's _members so that method lookups and invocations made through the
		/// base type resolve against the Java Engine class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The Java class this wrapper binds, given to the runtime together with ThresholdType
		/// below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type registered in _members, reported alongside ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The handle and its ownership mode go unchanged to the
		/// base, which decides whether a local reference is taken over.
		/// </summary>
		protected Engine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/constructor[@name='Engine' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Engine () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists for this instance. Returning
			// here avoids creating and attaching a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// The instance is created for GetType(), so a managed subclass gets an object of its
			// own Java type rather than the base class. SetHandle takes over the returned local
			// reference before FinishCreateInstance runs the no-argument Java constructor, so the
			// peer is attached while that constructor runs.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Named in the Register attribute of ExtendedSettings; the runtime asks it for the entry
		/// point when registering a managed subclass. The delegate is built once with
		/// JNINativeWrapper.CreateDelegate and returned from the cache after that.
		/// </summary>
		static Delegate GetGetExtendedSettingsHandler ()
		{
			if (cb_getExtendedSettings == null)
				cb_getExtendedSettings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExtendedSettings);
			return cb_getExtendedSettings;
		}

		/// <summary>
		/// The target of Java's getExtendedSettings on a managed subclass. The Java this reference
		/// belongs to the caller, so the peer lookup uses DoNotTransfer. The property value goes
		/// back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetExtendedSettings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.Engine __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ExtendedSettings);
		}

		/// <summary>
		/// Same caching pattern as above. The Func has four IntPtr inputs: env, Java this, the
		/// string and the callback, plus an IntPtr result.
		/// </summary>
		static Delegate GetCreateDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_Handler ()
		{
			if (cb_createDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_ == null)
				cb_createDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_);
			return cb_createDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_;
		}

		/// <summary>
		/// Converts each Java argument before the override runs. The string handle becomes a
		/// managed string and the callback handle becomes its managed peer; neither reference is
		/// taken over. The returned service goes back to Java as a local reference.
		/// </summary>
		static IntPtr n_CreateDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Abbyy.Mobile.Rtr.Engine __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Rtr.IDataCaptureServiceCallback p1 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureServiceCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateDataCaptureService (p0, p1));
		}

		/// <summary>
		/// Handler for createRecognitionCoreAPI. With no Java parameters the delegate takes only
		/// env and Java this, and returns the object handle.
		/// </summary>
		static Delegate GetCreateRecognitionCoreAPIHandler ()
		{
			if (cb_createRecognitionCoreAPI == null)
				cb_createRecognitionCoreAPI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateRecognitionCoreAPI);
			return cb_createRecognitionCoreAPI;
		}

		/// <summary>
		/// Resolves the managed Engine behind the Java object and returns the result of
		/// CreateRecognitionCoreAPI to Java as a local reference.
		/// </summary>
		static IntPtr n_CreateRecognitionCoreAPI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.Engine __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateRecognitionCoreAPI ());
		}

		/// <summary>
		/// Handler for createTextCaptureService. It takes one Java parameter, so the delegate has
		/// three IntPtr inputs.
		/// </summary>
		static Delegate GetCreateTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_Handler ()
		{
			if (cb_createTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_ == null)
				cb_createTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_);
			return cb_createTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_;
		}

		/// <summary>
		/// Wraps the Java callback as its managed peer before calling the override, then converts
		/// the returned service into a local reference for Java.
		/// </summary>
		static IntPtr n_CreateTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Rtr.Engine __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateTextCaptureService (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='load' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("load", "(Landroid/content/Context;Ljava/lang/String;)Lcom/abbyy/mobile/rtr/Engine;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.Engine Load (global::Android.Content.Context p0, string p1)
		{
			// Static entry point that calls Java's Engine.load directly. The Java string made here
			// is a local reference, and the finally block deletes it whether the call returns or
			// throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Arguments sit on the stack in Java parameter order: the context first, then the
				// string. A null context is passed as IntPtr.Zero.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// The key joins method name and JNI signature with a dot and selects the static
				// Java method. The returned local reference is then taken over by the managed
				// wrapper (TransferLocalRef).
				var __rm = _members.StaticMethods.InvokeObjectMethod ("load.(Landroid/content/Context;Ljava/lang/String;)Lcom/abbyy/mobile/rtr/Engine;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Handler for unload. Java's unload returns void, so the delegate is an Action over env
		/// and Java this.
		/// </summary>
		static Delegate GetUnloadHandler ()
		{
			if (cb_unload == null)
				cb_unload = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Unload);
			return cb_unload;
		}

		/// <summary>
		/// Resolves the managed peer without taking over the reference, then runs its Unload
		/// override.
		/// </summary>
		static void n_Unload (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.Engine __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unload ();
		}

		/// <summary>
		/// Shared by every Engine member above, and resolved when the type is initialised.
		/// EngineInvoker declares its own instance for the same Java class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/Engine", typeof (Engine));
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/interface[@name='EngineSettings']"
		[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/Engine$EngineSettings", DoNotGenerateAcw=true)]
		internal class IEngineSettingsInvoker : global::Java.Lang.Object, IEngineSettings {
			/// <summary>
			/// Global reference to the runtime Java class of the wrapped object. The method IDs
			/// below are looked up on that class. It is taken in the constructor and released in
			/// Dispose.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Static delegate caches for the two settings callbacks, filled on first use by their
			/// handlers.
			/// </summary>
			static global::System.Delegate cb_getExternalAssetsPath;
			static global::System.Delegate cb_setExternalAssetsPath_Ljava_lang_String_;

			/// <summary>
			/// Hides Java.Lang.Object.GetObject so callers get the result already typed as
			/// IEngineSettings.
			/// </summary>
			public static new IEngineSettings GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings> (handle, transfer);
			}

			/// <summary>
			/// Called from the constructor initializer, so it runs before the base constructor. A
			/// handle whose Java object does not implement EngineSettings throws
			/// InvalidCastException, and the message names the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.rtr.Engine.EngineSettings"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference at most once: the field is set to zero
			/// afterwards, so a repeated Dispose skips the delete. Base disposal runs last.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference, which lasts only for the current JNI
			/// frame. It is promoted to a global reference for the wrapper's lifetime, and then the
			/// local one is deleted.
			/// </summary>
			public IEngineSettingsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Lazily built delegate for Java calls to getExternalAssetsPath on a managed
			/// implementation.
			/// </summary>
			static Delegate GetGetExternalAssetsPathHandler ()
			{
				if (cb_getExternalAssetsPath == null)
					cb_getExternalAssetsPath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExternalAssetsPath);
				return cb_getExternalAssetsPath;
			}

			/// <summary>
			/// Returns the managed property value to Java as a newly created Java string.
			/// </summary>
			static IntPtr n_GetExternalAssetsPath (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.ExternalAssetsPath);
			}

			/// <summary>
			/// Lazily built delegate for setExternalAssetsPath. The method is void, so it is an
			/// Action.
			/// </summary>
			static Delegate GetSetExternalAssetsPath_Ljava_lang_String_Handler ()
			{
				if (cb_setExternalAssetsPath_Ljava_lang_String_ == null)
					cb_setExternalAssetsPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExternalAssetsPath_Ljava_lang_String_);
				return cb_setExternalAssetsPath_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string argument without taking over its reference, then assigns it
			/// to the managed property.
			/// </summary>
			static void n_SetExternalAssetsPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.ExternalAssetsPath = p0;
			}

			/// <summary>
			/// Per-instance method ID caches, resolved against class_ref on first use. Zero means
			/// the ID has not been looked up yet.
			/// </summary>
			IntPtr id_getExternalAssetsPath;
			IntPtr id_setExternalAssetsPath_Ljava_lang_String_;
			/// <summary>
			/// The getter calls the Java method and converts its result with TransferLocalRef, so
			/// the returned local string reference is released after conversion.
			/// </summary>
			public unsafe string ExternalAssetsPath {
				get {
					if (id_getExternalAssetsPath == IntPtr.Zero)
						id_getExternalAssetsPath = JNIEnv.GetMethodID (class_ref, "getExternalAssetsPath", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getExternalAssetsPath), JniHandleOwnership.TransferLocalRef);
				}
				// The setter creates a Java string as a local reference, passes it as the only
				// argument and deletes it after the void call returns.
				set {
					if (id_setExternalAssetsPath_Ljava_lang_String_ == IntPtr.Zero)
						id_setExternalAssetsPath_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setExternalAssetsPath", "(Ljava/lang/String;)V");
					IntPtr native_value = JNIEnv.NewString (value);
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setExternalAssetsPath_Ljava_lang_String_, __args);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Binds the Java interface type. Validate checks handles against it through
			/// java_class_ref.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/rtr/Engine$EngineSettings", typeof (IEngineSettingsInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike Engine, this uses the per-instance class_ref, which is the wrapped object's
			/// concrete class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine.LicenseException']"
		[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/Engine$LicenseException", DoNotGenerateAcw=true)]
		public sealed class LicenseException : global::Java.Lang.Exception {
			/// <summary>
			/// Binds the nested Java exception class for all members of this wrapper.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/Engine$LicenseException", typeof (LicenseException));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Reads the handle from _members directly instead of going through class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only code in this assembly can build one, and only from an existing Java handle.
			/// </summary>
			internal LicenseException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/interface[@name='EngineSettings']"
		[Register ("com/abbyy/mobile/rtr/Engine$EngineSettings", "", "Com.Abbyy.Mobile.Rtr.Engine/IEngineSettingsInvoker")]
		public interface IEngineSettings : global::Android.Runtime.IJavaObject, IDisposable {

			/// <summary>
			/// Each accessor's Register attribute names a handler in IEngineSettingsInvoker that
			/// gives Java the matching callback.
			/// </summary>
			string ExternalAssetsPath {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/interface[@name='EngineSettings']/method[@name='getExternalAssetsPath' and count(parameter)=0]"
				[Register ("getExternalAssetsPath", "()Ljava/lang/String;", "GetGetExternalAssetsPathHandler:Com.Abbyy.Mobile.Rtr.Engine/IEngineSettingsInvoker, XamarinAbbyRTR.Droid")] get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/interface[@name='EngineSettings']/method[@name='setExternalAssetsPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("setExternalAssetsPath", "(Ljava/lang/String;)V", "GetSetExternalAssetsPath_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.Engine/IEngineSettingsInvoker, XamarinAbbyRTR.Droid")] set;
			}
		}
	}


	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/Engine", DoNotGenerateAcw=true)]
	internal class EngineInvoker : Engine {

		/// <summary>
		/// Passes the handle and ownership mode to Engine's wrapping constructor without change.
		/// </summary>
		public EngineInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returns the invoker's own _members, which the forwarding calls below use for method
		/// lookup.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides Engine._members with a JniPeerMembers for the same Java class, registered to
		/// EngineInvoker as the managed type.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/rtr/Engine", typeof (EngineInvoker));

		public override unsafe global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings ExtendedSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='getExtendedSettings' and count(parameter)=0]"
			[Register ("getExtendedSettings", "()Lcom/abbyy/mobile/rtr/Engine$EngineSettings;", "GetGetExtendedSettingsHandler")]
			get {
				// Method name and JNI signature joined by a dot, used as the lookup key.
				const string __id = "getExtendedSettings.()Lcom/abbyy/mobile/rtr/Engine$EngineSettings;";
				// Invokes the Java method on the wrapped object. The returned local reference goes
				// to the managed settings wrapper.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Engine.IEngineSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='createDataCaptureService' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.abbyy.mobile.rtr.IDataCaptureService.Callback']]"
		[Register ("createDataCaptureService", "(Ljava/lang/String;Lcom/abbyy/mobile/rtr/IDataCaptureService$Callback;)Lcom/abbyy/mobile/rtr/IDataCaptureService;", "GetCreateDataCaptureService_Ljava_lang_String_Lcom_abbyy_mobile_rtr_IDataCaptureService_Callback_Handler")]
		public override unsafe global::Com.Abbyy.Mobile.Rtr.IDataCaptureService CreateDataCaptureService (string p0, global::Com.Abbyy.Mobile.Rtr.IDataCaptureServiceCallback p1)
		{
			// The string argument becomes a local reference and is deleted in finally, even if the
			// call throws. A null callback is sent as IntPtr.Zero.
			const string __id = "createDataCaptureService.(Ljava/lang/String;Lcom/abbyy/mobile/rtr/IDataCaptureService$Callback;)Lcom/abbyy/mobile/rtr/IDataCaptureService;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IDataCaptureService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='createRecognitionCoreAPI' and count(parameter)=0]"
		[Register ("createRecognitionCoreAPI", "()Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI;", "GetCreateRecognitionCoreAPIHandler")]
		public override unsafe global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPI CreateRecognitionCoreAPI ()
		{
			// Forwards to Java's createRecognitionCoreAPI with no arguments. The wrapper takes
			// over the returned local reference.
			const string __id = "createRecognitionCoreAPI.()Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='createTextCaptureService' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.rtr.ITextCaptureService.Callback']]"
		[Register ("createTextCaptureService", "(Lcom/abbyy/mobile/rtr/ITextCaptureService$Callback;)Lcom/abbyy/mobile/rtr/ITextCaptureService;", "GetCreateTextCaptureService_Lcom_abbyy_mobile_rtr_ITextCaptureService_Callback_Handler")]
		public override unsafe global::Com.Abbyy.Mobile.Rtr.ITextCaptureService CreateTextCaptureService (global::Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallback p0)
		{
			// A single stack argument holds the callback's handle, or IntPtr.Zero for null. The
			// result is wrapped with TransferLocalRef.
			const string __id = "createTextCaptureService.(Lcom/abbyy/mobile/rtr/ITextCaptureService$Callback;)Lcom/abbyy/mobile/rtr/ITextCaptureService;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.ITextCaptureService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/class[@name='Engine']/method[@name='unload' and count(parameter)=0]"
		[Register ("unload", "()V", "GetUnloadHandler")]
		public override unsafe void Unload ()
		{
			// Forwards to the Java unload method; nothing is returned or converted.
			const string __id = "unload.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

	}

}

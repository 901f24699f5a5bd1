/*
 * Wraps a Java processing-settings object so managed code can use it, and exposes its thread count
 * as a read-write property backed by the Java getter and setter. The constructor validates the
 * handle and keeps a global reference to the object's class. Method IDs are resolved against that
 * class on first use and cached, and Dispose deletes the reference. The static n_ methods let Java
 * read or write the property on a managed implementation.
 */
using Android.Runtime;
using Java.Interop;
using System;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Rtr
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']/interface[@name='ProcessingSettings']"
	public partial interface IRecognitionCoreAPIProcessingSettings : IJavaObject, IJavaPeerable
	{
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']/interface[@name='ProcessingSettings']"
	[global::Android.Runtime.Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI$ProcessingSettings", DoNotGenerateAcw = true)]
	internal class IRecognitionCoreAPIProcessingSettingsInvoker : global::Java.Lang.Object, IRecognitionCoreAPIProcessingSettings
	{
		/// <summary>
		/// Binds this wrapper to the nested Java interface name, written with $ as JNI requires for
		/// nested types.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers("com/abbyy/mobile/rtr/IRecognitionCoreAPI$ProcessingSettings", typeof(IRecognitionCoreAPIProcessingSettingsInvoker));

		static IntPtr java_class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class, used for every method ID lookup; it is
		/// zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IRecognitionCoreAPIProcessingSettings GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettings>(handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException with the object's real Java class name when it does not
		/// implement the settings interface, before the base constructor keeps the handle.
		/// </summary>
		static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.abbyy.mobile.rtr.IRecognitionCoreAPI.ProcessingSettings"));
			return handle;
		}

		/// <summary>
		/// Zeroing after the delete keeps a repeated Dispose from freeing the global reference
		/// twice.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef(this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public IRecognitionCoreAPIProcessingSettingsInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// The local class reference is promoted to a global one so it stays valid after the
			// constructor returns, and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
			this.class_ref = JNIEnv.NewGlobalRef(local_ref);
			JNIEnv.DeleteLocalRef(local_ref);
		}

		static Delegate cb_getProcessingThreadsCount;
#pragma warning disable 0169
		static Delegate GetGetProcessingThreadsCountHandler()
		{
			if (cb_getProcessingThreadsCount == null)
				cb_getProcessingThreadsCount = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetProcessingThreadsCount);
			return cb_getProcessingThreadsCount;
		}

		/// <summary>
		/// Lets Java read the count from a managed implementation; the int is returned by value, so
		/// no handle is created.
		/// </summary>
		static int n_GetProcessingThreadsCount(IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ProcessingThreadsCount;
		}
#pragma warning restore 0169

		static Delegate cb_setProcessingThreadsCount_I;
#pragma warning disable 0169
		static Delegate GetSetProcessingThreadsCount_IHandler()
		{
			if (cb_setProcessingThreadsCount_I == null)
				cb_setProcessingThreadsCount_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetProcessingThreadsCount_I);
			return cb_setProcessingThreadsCount_I;
		}

		/// <summary>
		/// Lets Java set the count on a managed implementation; the value is passed straight to the
		/// property setter.
		/// </summary>
		static void n_SetProcessingThreadsCount_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettings __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ProcessingThreadsCount = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and the setter each cache their own method ID, because they are separate Java
		/// methods with different signatures.
		/// </summary>
		IntPtr id_getProcessingThreadsCount;
		IntPtr id_setProcessingThreadsCount_I;
		public unsafe int ProcessingThreadsCount
		{
			get
			{
				if (id_getProcessingThreadsCount == IntPtr.Zero)
					id_getProcessingThreadsCount = JNIEnv.GetMethodID(class_ref, "getProcessingThreadsCount", "()I");
				// Reads the count directly as a JNI int; nothing is wrapped or converted.
				return JNIEnv.CallIntMethod(((global::Java.Lang.Object) this).Handle, id_getProcessingThreadsCount);
			}
			set
			{
				if (id_setProcessingThreadsCount_I == IntPtr.Zero)
					id_setProcessingThreadsCount_I = JNIEnv.GetMethodID(class_ref, "setProcessingThreadsCount", "(I)V");
				// Sends the value unchanged. This wrapper applies no range check, so a value such
				// as 0 or -1 reaches the Java setter as is.
				JValue* __args = stackalloc JValue[1];
				__args[0] = new JValue(value);
				JNIEnv.CallVoidMethod(((global::Java.Lang.Object) this).Handle, id_setProcessingThreadsCount_I, __args);
			}
		}
	}
}
#pragma warning restore 1591

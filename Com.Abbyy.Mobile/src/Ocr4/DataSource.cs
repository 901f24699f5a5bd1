/*
 * Binds the abstract Java DataSource so managed code can both call Java data sources and implement
 * new ones. FileExists is dispatched to DataSource's own Java code. GetSizedInputStream is
 * abstract: managed calls reach Java through DataSourceInvoker for Java objects with no managed
 * subclass, and Java calls reach a managed override through the registered handler and
 * n_GetSizedInputStream_Ljava_lang_String_. Managed strings are copied into Java local references,
 * and each call deletes them before returning.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataSource']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/DataSource", DoNotGenerateAcw=true)]
	public abstract class DataSource : global::Java.Lang.Object {

		/// <summary>
		/// Lookup table for the Java methods and class reference of
		/// com/abbyy/mobile/ocr4/DataSource, keyed to this managed type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/DataSource", typeof (DataSource));
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; subclasses and DataSourceInvoker are built through
		/// this path.
		/// </summary>
		protected DataSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataSource']/constructor[@name='DataSource' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DataSource () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Nonzero means a Java peer already exists for this instance, so the constructor must
			// not create another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass gets a Java object of its own
				// registered class rather than a plain DataSource.
				var __ret = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataSource']/method[@name='fileExists' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fileExists", "(Ljava/lang/String;)Z", "")]
		public unsafe bool FileExists (string p0)
		{
			// The Java string is a local reference that the finally block deletes, so repeated
			// calls do not fill the JNI local reference table, even when the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Nonvirtual dispatch runs DataSource's own fileExists even if the Java object's
				// class overrides it.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("fileExists.(Ljava/lang/String;)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getSizedInputStream_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Java reaches a managed GetSizedInputStream override through this connector, which the
		/// Register attribute below names. The delegate is created once and cached in the static
		/// field.
		/// </summary>
		static Delegate GetGetSizedInputStream_Ljava_lang_String_Handler ()
		{
			if (cb_getSizedInputStream_Ljava_lang_String_ == null)
				cb_getSizedInputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSizedInputStream_Ljava_lang_String_);
			return cb_getSizedInputStream_Ljava_lang_String_;
		}

		static IntPtr n_GetSizedInputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Abbyy.Mobile.Ocr4.DataSource __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.DataSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the Java string argument still belongs to the calling Java
			// frame.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The stream returned by the managed override goes back to Java as a new local handle.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetSizedInputStream (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataSource']/method[@name='getSizedInputStream' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSizedInputStream", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/SizedInputStream;", "GetGetSizedInputStream_Ljava_lang_String_Handler")]
		public abstract global::Com.Abbyy.Mobile.Ocr4.SizedInputStream GetSizedInputStream (string p0);

	}

	/// <summary>
	/// Concrete wrapper used when a Java DataSource reaches managed code and no managed subclass
	/// matches its class. It registers the same Java class name so the abstract method can be
	/// forwarded to Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/DataSource", DoNotGenerateAcw=true)]
	internal class DataSourceInvoker : DataSource {

		/// <summary>
		/// Keyed to DataSourceInvoker but naming the DataSource Java class, so its method lookups
		/// resolve against that class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/ocr4/DataSource", typeof (DataSourceInvoker));

		public DataSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataSource']/method[@name='getSizedInputStream' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSizedInputStream", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/SizedInputStream;", "GetGetSizedInputStream_Ljava_lang_String_Handler")]
		public override unsafe global::Com.Abbyy.Mobile.Ocr4.SizedInputStream GetSizedInputStream (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A virtual Java call, so the concrete Java class's implementation runs; the
				// returned local reference is handed to the wrapper on the next line.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getSizedInputStream.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/SizedInputStream;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.SizedInputStream> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}

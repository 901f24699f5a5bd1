/*
 * Binds the Java DirectoryDataSource, a sealed concrete DataSource built from one string. The
 * constructor creates the Java object from that string, and GetSizedInputStream forwards a string
 * to the Java getSizedInputStream and wraps the stream it returns. Both pass the string as a local
 * Java reference that is deleted in a finally block.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DirectoryDataSource']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/DirectoryDataSource", DoNotGenerateAcw=true)]
	public sealed class DirectoryDataSource : global::Com.Abbyy.Mobile.Ocr4.DataSource {

		/// <summary>
		/// The new modifier hides DataSource's table, so lookups resolve against the
		/// DirectoryDataSource Java class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/DirectoryDataSource", typeof (DirectoryDataSource));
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
		/// Wraps an existing Java object without creating a new one.
		/// </summary>
		internal DirectoryDataSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DirectoryDataSource']/constructor[@name='DirectoryDataSource' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe DirectoryDataSource (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation when a Java peer is already attached to this instance.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __ret = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				// Binding the handle before FinishCreateInstance ties this wrapper to the new Java
				// object before the Java constructor completes.
				SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs whether or not construction throws, so the temporary Java string is
				// released on both paths.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DirectoryDataSource']/method[@name='getSizedInputStream' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSizedInputStream", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/SizedInputStream;", "")]
		public override unsafe global::Com.Abbyy.Mobile.Ocr4.SizedInputStream GetSizedInputStream (string p0)
		{
			// The empty connector in the Register attribute means no Java-to-managed callback is
			// registered. Because the class is sealed, calls only flow from managed code to Java.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getSizedInputStream.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/SizedInputStream;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.SizedInputStream> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}

/*
 * Wraps the sealed Java DataArray class so managed code can create one, either empty or from a
 * SizedInputStream, replace its contents with SetData, read Size and PointerToNativeArray, and
 * call Free. Each member forwards to the Java method of the same name through the shared _members
 * table, passing Java object handles and converting results to managed values.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/DataArray", DoNotGenerateAcw=true)]
	public sealed class DataArray : global::Java.Lang.Object {

		/// <summary>
		/// Binds this managed type to the Java class name, and every method call below looks up its
		/// Java method through this table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/DataArray", typeof (DataArray));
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
		/// Used when an existing Java DataArray reference is wrapped, so no new Java object is
		/// created. The transfer argument says whether this wrapper takes ownership of that
		/// reference.
		/// </summary>
		internal DataArray (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']/constructor[@name='DataArray' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DataArray () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already bound to this instance, and creating
			// another would leave two Java objects behind one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// SetHandle runs between Start and Finish so that the new Java object is bound to
				// this wrapper before the Java constructor completes.
				var __ret = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']/constructor[@name='DataArray' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.ocr4.SizedInputStream']]"
		[Register (".ctor", "(Lcom/abbyy/mobile/ocr4/SizedInputStream;)V", "")]
		public unsafe DataArray (global::Com.Abbyy.Mobile.Ocr4.SizedInputStream p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null stream is sent to Java as a null reference rather than being rejected on
				// the managed side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __ret = _members.InstanceMethods.StartCreateInstance ("(Lcom/abbyy/mobile/ocr4/SizedInputStream;)V", GetType (), __args);
				SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/abbyy/mobile/ocr4/SizedInputStream;)V", this, __args);
			} finally {
			}
		}

		public unsafe long PointerToNativeArray {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']/method[@name='getPointerToNativeArray' and count(parameter)=0]"
			[Register ("getPointerToNativeArray", "()J", "GetGetPointerToNativeArrayHandler")]
			get {
				// Returns the Java long unchanged; the managed side neither interprets nor
				// dereferences it.
				return _members.InstanceMethods.InvokeAbstractInt64Method ("getPointerToNativeArray.()J", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']/method[@name='free' and count(parameter)=0]"
		[Register ("free", "()V", "")]
		public unsafe void Free ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("free.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']/method[@name='setData' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.ocr4.SizedInputStream']]"
		[Register ("setData", "(Lcom/abbyy/mobile/ocr4/SizedInputStream;)V", "")]
		public unsafe void SetData (global::Com.Abbyy.Mobile.Ocr4.SizedInputStream p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// As in the constructor, a null stream becomes a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setData.(Lcom/abbyy/mobile/ocr4/SizedInputStream;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='DataArray']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()I", "")]
		public unsafe int Size ()
		{
			return _members.InstanceMethods.InvokeAbstractInt32Method ("size.()I", this, null);
		}
	}
}

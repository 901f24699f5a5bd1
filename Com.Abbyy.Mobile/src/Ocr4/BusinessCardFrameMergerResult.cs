/*
 * Exposes the Java BusinessCardFrameMergerResult to managed code as a subclass of the
 * FrameMergerResult binding, adding one read-only Result that yields a MocrBusinessCard. Managed
 * reads go through _members to the Java getResult method, while a managed subclass that overrides
 * Result is reached from Java through GetGetResultHandler and n_GetResult.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Ocr4 {
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/BusinessCardFrameMergerResult", DoNotGenerateAcw=true)]
	public class BusinessCardFrameMergerResult : global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult {
		/// <summary>
		/// Cached callback delegate, built the first time the handler is requested and reused after
		/// that.
		/// </summary>
		static Delegate cb_getResult;
#pragma warning disable 0169
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResult);
			return cb_getResult;
		}

		/// <summary>
		/// Runs when Java calls getResult on an object with a managed override. It finds the
		/// managed peer without taking ownership of the Java this reference, then returns Result as
		/// a new local JNI handle.
		/// </summary>
		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle( global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.BusinessCardFrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Result);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard Result {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='BusinessCardFrameMergerResult']/method[@name='getResult' and count(parameter)=0]"
			[Register ("getResult", "()Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;", "GetGetResultHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getResult.()Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;", this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, so no
				// separate release is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/BusinessCardFrameMergerResult", typeof (BusinessCardFrameMergerResult));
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

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected BusinessCardFrameMergerResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

/*
 * Exposes the Java FullTextFrameMergerResult class to managed code as a subclass of
 * FrameMergerResult. AreasOnPhoto and GetResult call into Java through the shared _members table.
 * The static n_ methods carry the opposite direction, letting Java call a managed subclass that
 * overrides them. The handler methods named in the Register attributes build each callback
 * delegate once and then reuse it.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Abbyy.Mobile.Ocr4 {
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/FullTextFrameMergerResult", DoNotGenerateAcw=true)]
	public class FullTextFrameMergerResult : global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult {

		/// <summary>
		/// Per-type lookup table shared by every instance; it resolves and caches the method IDs
		/// named by the "name.signature" keys in the getters below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/FullTextFrameMergerResult", typeof (FullTextFrameMergerResult));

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
		/// Used to wrap an existing Java object; transfer decides whether this wrapper takes over
		/// the JNI reference it is given.
		/// </summary>
		protected FullTextFrameMergerResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getAreasOnPhoto;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request and reuses it afterwards; the static field keeps
		/// it reachable while native code can call it.
		/// </summary>
		static Delegate GetGetAreasOnPhotoHandler ()
		{
			if (cb_getAreasOnPhoto == null)
				cb_getAreasOnPhoto = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAreasOnPhoto);
			return cb_getAreasOnPhoto;
		}

		/// <summary>
		/// Java owns native__this, so the managed peer is looked up with DoNotTransfer, and the
		/// property value goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetAreasOnPhoto (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AreasOnPhoto);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto AreasOnPhoto {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMergerResult']/method[@name='getAreasOnPhoto' and count(parameter)=0]"
			[Register ("getAreasOnPhoto", "()Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;", "GetGetAreasOnPhotoHandler")]
			get {
				// TransferLocalRef hands the returned local reference to the wrapper so it is
				// released here; a null Java result gives a zero handle and GetObject returns
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAreasOnPhoto.()Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getResult;
#pragma warning disable 0169
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResult);
			return cb_getResult;
		}

		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetResult ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("getResult", "()[Lcom/abbyy/mobile/ocr4/layout/MocrTextLine;", "GetGetResultHandler")]
		public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextLine[] GetResult ()
		{
			// GetArray builds a managed MocrTextLine[] from the Java array and, because of
			// TransferLocalRef, frees the array's local reference once it is read.
			return (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextLine[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod ("getResult.()[Lcom/abbyy/mobile/ocr4/layout/MocrTextLine;", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextLine));
		}

	}
}

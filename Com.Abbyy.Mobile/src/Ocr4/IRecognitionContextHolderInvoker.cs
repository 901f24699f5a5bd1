/*
 * Wraps a Java RecognitionContextHolder object that has no managed peer, so managed code can call
 * close on it. The constructor first checks the object's type, then keeps its runtime class as a
 * global reference. Close resolves its method ID against that class on first use. Dispose releases
 * the class reference before the base object is torn down.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Abbyy.Mobile.Ocr4 {
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionContextHolder", DoNotGenerateAcw=true)]
	internal class IRecognitionContextHolderInvoker : global::Java.Lang.Object, global::Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolder {

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/ocr4/RecognitionContextHolder", typeof (IRecognitionContextHolderInvoker));

		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		public static new global::Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolder GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolder> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so a handle of the wrong Java type throws an
			// InvalidCastException naming its actual class and no wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.ocr4.RecognitionContextHolder"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose skips DeleteGlobalRef instead of
			// freeing the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRecognitionContextHolderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// A local class reference is only good for the current native frame, so it is promoted
			// to a global one and the local is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_close;
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolder __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		IntPtr id_close;
		public void Close ()
		{
			// The method ID is looked up once per instance against the object's own class and
			// reused on later calls.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_close);
		}

	}
}

/*
 * Binds a Java enum of recognition-service warnings to managed code and exposes its one constant,
 * TextTooSmall, as a property. All JNI access runs through the static _members descriptor, which
 * names the Java class and supplies the static field and method lookups. The constant, ValueOf and
 * Values each call into Java on every use and wrap the returned reference as a managed peer of
 * this type.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Abbyy.Mobile.Rtr
{
	[global::Android.Runtime.RegisterAttribute ("com/abbyy/mobile/rtr/IRecognitionService$Warning", DoNotGenerateAcw=true)]
	public sealed class RecognitionServiceWarning : global::Java.Lang.Enum
	{
		[Register ("TextTooSmall")]
		public static global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning TextTooSmall {
			// Reads the static field by name and JNI type signature on each access, with no
			// managed copy stored; the returned local reference is handed to the wrapper.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning> (_members.StaticFields.GetObjectValue ("TextTooSmall.Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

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
		/// ThresholdClass and ThresholdType both come from _members, so they stay consistent with
		/// class_ref and JniPeerMembers.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal RecognitionServiceWarning (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning ValueOf (string p0)
		{
			// The name becomes a Java string local reference, which the finally block releases
			// whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;", __args);
				// TransferLocalRef gives the returned local reference to the wrapper instead of
				// deleting it here.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning[] Values ()
		{
			// Invokes the static values method with no arguments and converts the Java array into
			// a managed array of this type, transferring the array's local reference.
			return (global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning));
		}

		/// <summary>
		/// Built at type initialization; the JNI class name here is the one every field and method
		/// lookup above resolves against.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/IRecognitionService$Warning", typeof (RecognitionServiceWarning));
	}
}

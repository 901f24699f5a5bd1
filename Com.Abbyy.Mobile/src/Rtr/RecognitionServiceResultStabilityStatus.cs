/*
 * Exposes a Java enum nested in a service interface to managed code as a sealed Java.Lang.Enum
 * subclass. The static _members descriptor binds the type to its JNI class name. Every class
 * handle, threshold override and static call here goes through that descriptor. ValueOf and Values
 * forward to the Java enum's own static valueOf and values methods and wrap the returned
 * references as managed peers.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Abbyy.Mobile.Rtr
{
	[global::Android.Runtime.RegisterAttribute("com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus", DoNotGenerateAcw=true)]
	public sealed class RecognitionServiceResultStabilityStatus : global::Java.Lang.Enum
	{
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

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the runtime how ownership of
		/// javaReference passes to this peer.
		/// </summary>
		internal RecognitionServiceResultStabilityStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus ValueOf (string p0)
		{
			// The name becomes a Java string local reference, which the finally block releases
			// whether or not the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;", __args);
				// TransferLocalRef hands the returned local reference to the managed wrapper, so
				// it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus[] Values ()
		{
			// Calls the static values method and converts the returned Java array into a managed
			// array of this type, passing ownership of the array's local reference to the
			// conversion.
			return (global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus));
		}

		/// <summary>
		/// Built at type initialization; it resolves the Java class by name and supplies the member
		/// lookups that every property and method above uses.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus", typeof (RecognitionServiceResultStabilityStatus));
	}
}

/*
 * Exposes the Java enum RecognitionManager.RotationType to C#, with four static properties that
 * each read a Java static field through the shared _members table and wrap it as a managed object.
 * ValueOf and Values call the enum's static Java methods the same way, and no value is cached, so
 * each access goes back to Java.
 */
using Com.Abbyy.Mobile.Ocr4;
using Java.Interop;
using System;
using Android.Runtime;

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.RotationType']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionManager$RotationType", DoNotGenerateAcw=true)]
	public sealed class RecognitionManagerRotationType : global::Java.Lang.Enum {

		/// <summary>
		/// The Java constants use upper-case names with underscores, so Register and the id keep
		/// the Java spelling while the property gets a Pascal-case name, e.g. Clockwise reads field
		/// CLOCKWISE.
		/// </summary>
		[Register ("CLOCKWISE")]
		public static RecognitionManagerRotationType Clockwise {
			get {
				const string __id = "CLOCKWISE.Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRotationType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("COUNTERCLOCKWISE")]
		public static RecognitionManagerRotationType Counterclockwise {
			get {
				const string __id = "COUNTERCLOCKWISE.Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRotationType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("NO_ROTATION")]
		public static RecognitionManagerRotationType NoRotation {
			get {
				const string __id = "NO_ROTATION.Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRotationType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("UPSIDE_DOWN")]
		public static RecognitionManagerRotationType UpsideDown {
			get {
				const string __id = "UPSIDE_DOWN.Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRotationType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Every lookup in this class resolves through this table, so its class string must match
		/// the nested Java class RecognitionManager$RotationType exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionManager$RotationType", typeof (RecognitionManagerRotationType));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Wraps an existing Java RotationType object from its handle; no Java object is created.
		/// </summary>
		internal RecognitionManagerRotationType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Takes the Java constant name, not the property name: ValueOf("UPSIDE_DOWN") wraps the
		/// constant behind UpsideDown, while ValueOf("UpsideDown") makes Java's Enum.valueOf throw
		/// IllegalArgumentException.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;", "")]
		public static unsafe RecognitionManagerRotationType ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRotationType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted in finally so the Java string from NewString is released whether valueOf
				// returns or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns the constants as a new managed array in Java declaration order, converting each
		/// element to a managed wrapper.
		/// </summary>
		[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;", "")]
		public static unsafe RecognitionManagerRotationType[] Values ()
		{
			const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (RecognitionManagerRotationType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (RecognitionManagerRotationType));
		}
	}
}

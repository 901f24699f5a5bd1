/*
 * Exposes the Java enum RecognitionManager.RecognitionWarning to C# as a sealed subclass of
 * Java.Lang.Enum whose values live on the Java side. Each static property reads the matching Java
 * static field through the shared _members table and wraps the result in a managed object, while
 * ValueOf and Values call the enum's static Java methods through the same table. Nothing is cached
 * here, so every property read or method call goes back into Java.
 */
using Com.Abbyy.Mobile.Ocr4;
using Java.Interop;
using System;
using Android.Runtime;

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.RecognitionWarning']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning", DoNotGenerateAcw=true)]
	public sealed class RecognitionManagerRecognitionWarning : global::Java.Lang.Enum {

		/// <summary>
		/// Each constant getter follows one pattern: the id joins the Java field name and its type
		/// descriptor with a dot, GetObjectValue reads that static field, and GetObject wraps the
		/// returned reference.
		/// </summary>
		[Register ("LargeTextSize")]
		public static RecognitionManagerRecognitionWarning LargeTextSize {
			get {
				const string __id = "LargeTextSize.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the field read to the wrapper,
				// so the getter does not delete it itself.
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java names of these constants are mixed case, so each property name matches its Java
		/// field exactly, e.g. NoWarning reads field NoWarning.
		/// </summary>
		[Register ("NoWarning")]
		public static RecognitionManagerRecognitionWarning NoWarning {
			get {
				const string __id = "NoWarning.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ProbablyBadImage")]
		public static RecognitionManagerRecognitionWarning ProbablyBadImage {
			get {
				const string __id = "ProbablyBadImage.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ProbablyWrongLanguages")]
		public static RecognitionManagerRecognitionWarning ProbablyWrongLanguages {
			get {
				const string __id = "ProbablyWrongLanguages.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SlowRecognition")]
		public static RecognitionManagerRecognitionWarning SlowRecognition {
			get {
				const string __id = "SlowRecognition.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SmallTextSize")]
		public static RecognitionManagerRecognitionWarning SmallTextSize {
			get {
				const string __id = "SmallTextSize.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SureWrongLanguages")]
		public static RecognitionManagerRecognitionWarning SureWrongLanguages {
			get {
				const string __id = "SureWrongLanguages.Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Built once for the type and used by every field read, static call and override below, so
		/// the class string must match the Java class exactly, including the $ that marks
		/// RecognitionWarning as nested in RecognitionManager.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning", typeof (RecognitionManagerRecognitionWarning));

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
		/// Wraps an existing Java RecognitionWarning object from its handle; it creates no new Java
		/// object.
		/// </summary>
		internal RecognitionManagerRecognitionWarning (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Takes the Java constant name, e.g. ValueOf("SlowRecognition") wraps the same Java
		/// constant as the SlowRecognition property; Java's Enum.valueOf throws
		/// IllegalArgumentException for a name that is not a constant.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;", "")]
		public static unsafe RecognitionManagerRecognitionWarning ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
			// Copies the C# string into a new Java string whose local reference this method owns
			// until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<RecognitionManagerRecognitionWarning> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether valueOf returns or throws, so the Java string's local reference is
				// released on both paths.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns the constants as a new managed array in Java declaration order; GetArray
		/// converts each element and takes over the array's local reference.
		/// </summary>
		[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;", "")]
		public static unsafe RecognitionManagerRecognitionWarning[] Values ()
		{
			const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (RecognitionManagerRecognitionWarning[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (RecognitionManagerRecognitionWarning));
		}
	}
}

/*
 * Binds the Java RecognitionManager.FindTextExtendedOptionsFlags class, whose members here are
 * seven integer option constants and a constructor. Each constant is a distinct power of two from
 * 1 to 64, so several can be combined with a bitwise OR and each tested again with AND. For
 * example, ExpectAllCapitals | RecognitionFastMode gives 4 | 64 = 68, and 68 & 4 is nonzero. The
 * constants are compile-time values and need no Java call.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Abbyy.Mobile.Ocr4 {
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionManager$FindTextExtendedOptionsFlags", DoNotGenerateAcw=true)]
	public class RecognitionManagerFindTextExtendedOptionsFlags : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='DISABLE_HIGH_RESOLUTION_IMAGES_DOWNSAMPLING']"
		[Register ("DISABLE_HIGH_RESOLUTION_IMAGES_DOWNSAMPLING")]
		public const int DisableHighResolutionImagesDownsampling = (int) 16;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='ENABLE_IMAGE_PREPROCESSING']"
		[Register ("ENABLE_IMAGE_PREPROCESSING")]
		public const int EnableImagePreprocessing = (int) 32;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='EXPECT_ALL_CAPITALS']"
		[Register ("EXPECT_ALL_CAPITALS")]
		public const int ExpectAllCapitals = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='EXPECT_DARK_TEXT_ON_LIGHT_BACKGROUND']"
		[Register ("EXPECT_DARK_TEXT_ON_LIGHT_BACKGROUND")]
		public const int ExpectDarkTextOnLightBackground = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='RECOGNITION_FAST_MODE']"
		[Register ("RECOGNITION_FAST_MODE")]
		public const int RecognitionFastMode = (int) 64;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='TRUST_MODEL_OF_SMALL_DISTORTIONS']"
		[Register ("TRUST_MODEL_OF_SMALL_DISTORTIONS")]
		public const int TrustModelOfSmallDistortions = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/field[@name='USE_MULTIPLE_RECOGNITION']"
		[Register ("USE_MULTIPLE_RECOGNITION")]
		public const int UseMultipleRecognition = (int) 2;

		/// <summary>
		/// Shared per-type table that resolves the Java class and runs the constructor calls for
		/// every instance.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionManager$FindTextExtendedOptionsFlags", typeof (RecognitionManagerFindTextExtendedOptionsFlags));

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
		/// Wraps an existing Java object; transfer decides whether this wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected RecognitionManagerFindTextExtendedOptionsFlags (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionManager.FindTextExtendedOptionsFlags']/constructor[@name='RecognitionManager.FindTextExtendedOptionsFlags' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RecognitionManagerFindTextExtendedOptionsFlags () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set when this body runs, the Java object already exists, so
			// no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// GetType() is passed so that a managed subclass gets an instance of its own Java
				// class rather than this one.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The new local reference is bound to this wrapper first, and TransferLocalRef
				// lets the wrapper take it over and release the local.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object bound in the previous step,
				// which is why it must come after SetHandle.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}

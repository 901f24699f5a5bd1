/*
 * Exposes a Java class and its nested Global class to .NET through JNI, letting managed code
 * create instances and read Global's static fields. Each class resolves its Java class into a
 * static handle on first use, and every other member goes through that handle. The constructors
 * first allocate the Java object, then attach it to the managed wrapper, then run the Java
 * constructor. Each static property looks up its field ID on its first read and caches it in a
 * static IntPtr. After that it fetches the current value over JNI on every read, converting
 * strings and returning long and int values directly, so no field value is kept on the managed
 * side.
 */
using System;
using Android.Runtime;

namespace Com.Selteren.Android.Scan {
	/// <java-name>
	/// com/selteren/android/scan/ScanSettings
	/// </java-name>
	[global::Android.Runtime.Register ("com/selteren/android/scan/ScanSettings", DoNotGenerateAcw=true)]
	public class ScanSettings : global::Java.Lang.Object {

		/// <summary>
		/// Holds the JNI class reference for com/selteren/android/scan/ScanSettings once it has
		/// been resolved; zero means it has not been looked up yet. Every instance and the
		/// constructor's method lookup share it.
		/// </summary>
		static IntPtr java_class_handle;
		/// <summary>
		/// Every JNI call in this class goes through this property, so the class lookup happens on
		/// first use rather than when the type loads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass takes the handle by ref: while it is zero the class is looked up and
				// the result written back, and later reads reuse the stored handle.
				return JNIEnv.FindClass ("com/selteren/android/scan/ScanSettings", ref java_class_handle);
			}
		}


		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this binding stands for; it is paired
		/// with ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returns typeof(ScanSettings) even when the instance is a subclass, so it always names
		/// the bound type rather than the runtime type from GetType().
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ScanSettings); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating a new object; transfer
		/// says whether this wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		protected ScanSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI method ID of the no-argument Java constructor; it is filled only on the
		/// path where the runtime type is exactly ScanSettings.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings']/constructor[@name='ScanSettings' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public ScanSettings ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed IntPtr.Zero, so a nonzero Handle here means a Java instance was
			// already attached during base construction; creating another would leave a second
			// Java object behind for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own Java counterpart, not of this
			// class, so creation goes by the runtime type and the "()V" signature instead of the
			// cached class and method ID.
			if (GetType () != typeof (ScanSettings)) {
				// StartCreateInstance allocates the Java object without running its constructor,
				// and TransferLocalRef hands the returned local reference over to this wrapper.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only now, after SetHandle, so any call it makes back
				// into managed code finds this wrapper already attached to the object.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// Returning here keeps the path below from running, which would attach a second
				// object and replace the handle.
				return;
			}

			// The ID is looked up once and then reused; reading class_ref first resolves the
			// class, which GetMethodID needs.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Same two steps as the subclass path, but with the explicit class and constructor ID:
			// allocate, attach the handle, and only then construct.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Passing class_ref and id_ctor runs exactly the no-argument constructor of this class
			// on the object just attached.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <java-name>
		/// com/selteren/android/scan/ScanSettings$Global
		/// </java-name>
		[global::Android.Runtime.Register ("com/selteren/android/scan/ScanSettings$Global", DoNotGenerateAcw=true)]
		public sealed class Global : global::Java.Lang.Object {
			/// <summary>
			/// A separate cache for the nested Java class, which JNI names with a $ after the outer
			/// class name; it is independent of the outer class's java_class_handle.
			/// </summary>
			static IntPtr java_class_handle;
			/// <summary>
			/// Declared new so that inside Global every use of class_ref names the nested class;
			/// all the static properties below pass it to JNI.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// Resolved on first use and written back into this class's own
					// java_class_handle, in the same way as the outer class.
					return JNIEnv.FindClass ("com/selteren/android/scan/ScanSettings$Global", ref java_class_handle);
				}
			}


			/// <summary>
			/// Tells the Java.Lang.Object base that this wrapper stands for the nested Java class
			/// rather than the outer one.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Always returns typeof(Global), matching ThresholdClass above.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Global); }
			}

			/// <summary>
			/// Internal rather than protected, because Global is sealed; it wraps an existing Java
			/// reference and follows the ownership given in transfer.
			/// </summary>
			internal Global (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Holds the constructor ID for Global, kept apart from the outer class's id_ctor
			/// because it belongs to a different Java class.
			/// </summary>
			static IntPtr id_ctor;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/constructor[@name='Global' and count(parameter)=0]"
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Global ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The same guard as in the outer constructor: if a Java instance is already
				// attached, another one must not be created.
				if (Handle != IntPtr.Zero)
					return;

				// For a runtime type other than Global, the object is created from that type and
				// the "()V" signature, without using the cached ID.
				if (GetType () != typeof (Global)) {
					// The object is allocated but not yet constructed; the wrapper takes over the
					// local reference.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The constructor runs after the handle is set, so the wrapper is already
					// attached if the Java side calls back.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					// Returning here keeps the explicit-ID path below from creating a second
					// object.
					return;
				}

				// The lookup uses Global's class_ref, so this ID is the one for the nested class's
				// no-argument constructor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Allocate first, then attach: the handle must be in place before
				// FinishCreateInstance runs the constructor.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the "()V" constructor of Global on the object that has just been attached.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Holds the JNI field ID of the static String field AUTO_NEW_LINE; it stays zero until
			/// AutoNewLine is first read.
			/// </summary>
			static IntPtr AUTO_NEW_LINE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='AUTO_NEW_LINE']"
			[global::Android.Runtime.Register ("AUTO_NEW_LINE")]
			public static string AutoNewLine {
				// Each read crosses JNI. Only the field ID is cached, not the value, so the string
				// is fetched from the Java class on every read.
				get {
					// The lookup needs class_ref, which resolves Global on first use if nothing
					// else has done so yet. The "Ljava/lang/String;" signature must match the Java
					// field's declared type or the lookup fails.
					if (AUTO_NEW_LINE_jfieldId == IntPtr.Zero)
						AUTO_NEW_LINE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO_NEW_LINE", "Ljava/lang/String;");
					// GetStaticObjectField returns a local reference to the Java string, not the
					// characters themselves.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUTO_NEW_LINE_jfieldId);
					// GetString turns the reference into a .NET string and, under
					// TransferLocalRef, takes ownership of the local reference, so repeated reads
					// do not pile up local references.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME is looked up with "J", the JNI
			/// signature for a Java long, to match the long property type.
			/// </summary>
			static IntPtr DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME']"
			[global::Android.Runtime.Register ("DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME")]
			public static long DefaultEmulateOutputIntervalTime {
				get {
					// The cached ID is zero only before the first read; after that the lookup is
					// skipped.
					if (DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId == IntPtr.Zero)
						DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME", "J");
					// A long comes back by value, so unlike the String properties there is no
					// reference to convert or release.
					return JNIEnv.GetStaticLongField (class_ref, DEFAULT_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of DEFAULT_SCAN_TIMEOUT is cached after the first read and looked up
			/// with the "J" signature.
			/// </summary>
			static IntPtr DEFAULT_SCAN_TIMEOUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='DEFAULT_SCAN_TIMEOUT']"
			[global::Android.Runtime.Register ("DEFAULT_SCAN_TIMEOUT")]
			public static long DefaultScanTimeout {
				get {
					if (DEFAULT_SCAN_TIMEOUT_jfieldId == IntPtr.Zero)
						DEFAULT_SCAN_TIMEOUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_SCAN_TIMEOUT", "J");
					// The value is read from the Java class on every access, so it always matches
					// what the Java field currently holds.
					return JNIEnv.GetStaticLongField (class_ref, DEFAULT_SCAN_TIMEOUT_jfieldId);
				}
			}

			/// <summary>
			/// EMULATE_OUTPUT_INTERVAL_TIME is read as a String, while the two neighbouring
			/// *EmulateOutputIntervalTime properties read longs. Changing any of these property
			/// types means changing the JNI signature to match.
			/// </summary>
			static IntPtr EMULATE_OUTPUT_INTERVAL_TIME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='EMULATE_OUTPUT_INTERVAL_TIME']"
			[global::Android.Runtime.Register ("EMULATE_OUTPUT_INTERVAL_TIME")]
			public static string EmulateOutputIntervalTime {
				get {
					if (EMULATE_OUTPUT_INTERVAL_TIME_jfieldId == IntPtr.Zero)
						EMULATE_OUTPUT_INTERVAL_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EMULATE_OUTPUT_INTERVAL_TIME", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EMULATE_OUTPUT_INTERVAL_TIME_jfieldId);
					// The local reference is converted and released by GetString, as in
					// AutoNewLine.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of MAX_EMULATE_OUTPUT_INTERVAL_TIME is looked up as a long ("J"), in
			/// the same way as DefaultEmulateOutputIntervalTime.
			/// </summary>
			static IntPtr MAX_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='MAX_EMULATE_OUTPUT_INTERVAL_TIME']"
			[global::Android.Runtime.Register ("MAX_EMULATE_OUTPUT_INTERVAL_TIME")]
			public static long MaxEmulateOutputIntervalTime {
				get {
					if (MAX_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId == IntPtr.Zero)
						MAX_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_EMULATE_OUTPUT_INTERVAL_TIME", "J");
					// Returns the long unchanged; the property applies no range check of its own.
					return JNIEnv.GetStaticLongField (class_ref, MAX_EMULATE_OUTPUT_INTERVAL_TIME_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of MIN_SCAN_INTERVAL_TIME is a long field ("J") and is cached after the
			/// first read.
			/// </summary>
			static IntPtr MIN_SCAN_INTERVAL_TIME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='MIN_SCAN_INTERVAL_TIME']"
			[global::Android.Runtime.Register ("MIN_SCAN_INTERVAL_TIME")]
			public static long MinScanIntervalTime {
				get {
					if (MIN_SCAN_INTERVAL_TIME_jfieldId == IntPtr.Zero)
						MIN_SCAN_INTERVAL_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_SCAN_INTERVAL_TIME", "J");
					// Like the other long properties, this reads the current value by value with
					// no reference to release.
					return JNIEnv.GetStaticLongField (class_ref, MIN_SCAN_INTERVAL_TIME_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of OUT_PUT_MODE, a String field; the property name keeps the Java
			/// name's split into "OutPut".
			/// </summary>
			static IntPtr OUT_PUT_MODE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='OUT_PUT_MODE']"
			[global::Android.Runtime.Register ("OUT_PUT_MODE")]
			public static string OutPutMode {
				get {
					if (OUT_PUT_MODE_jfieldId == IntPtr.Zero)
						OUT_PUT_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUT_PUT_MODE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OUT_PUT_MODE_jfieldId);
					// The string is rebuilt from the Java reference on every read; no copy is kept
					// between calls.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of OUT_PUT_RECOVERABLE, looked up with the String signature on the
			/// first read.
			/// </summary>
			static IntPtr OUT_PUT_RECOVERABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='OUT_PUT_RECOVERABLE']"
			[global::Android.Runtime.Register ("OUT_PUT_RECOVERABLE")]
			public static string OutPutRecoverable {
				get {
					if (OUT_PUT_RECOVERABLE_jfieldId == IntPtr.Zero)
						OUT_PUT_RECOVERABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OUT_PUT_RECOVERABLE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OUT_PUT_RECOVERABLE_jfieldId);
					// The same convert-and-release step as the other String properties.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of PREFIX, a String field, resolved against Global's class_ref on the
			/// first read.
			/// </summary>
			static IntPtr PREFIX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='PREFIX']"
			[global::Android.Runtime.Register ("PREFIX")]
			public static string Prefix {
				get {
					if (PREFIX_jfieldId == IntPtr.Zero)
						PREFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFIX", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PREFIX_jfieldId);
					// GetString with TransferLocalRef both produces the result and frees the local
					// reference from GetStaticObjectField.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of PREFIX_ENABLE. Although its name matches ValuePrefixEnable, this
			/// field is read as a String and that one as an int.
			/// </summary>
			static IntPtr PREFIX_ENABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='PREFIX_ENABLE']"
			[global::Android.Runtime.Register ("PREFIX_ENABLE")]
			public static string PrefixEnable {
				get {
					if (PREFIX_ENABLE_jfieldId == IntPtr.Zero)
						PREFIX_ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PREFIX_ENABLE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PREFIX_ENABLE_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_ENABLE, a String field; ValueScanEnable reads a separate int
			/// field.
			/// </summary>
			static IntPtr SCAN_ENABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_ENABLE']"
			[global::Android.Runtime.Register ("SCAN_ENABLE")]
			public static string ScanEnable {
				get {
					if (SCAN_ENABLE_jfieldId == IntPtr.Zero)
						SCAN_ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_ENABLE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_ENABLE_jfieldId);
					// Converts and releases the local string reference, as in every String getter
					// in this class.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_ENCODE, looked up with the "Ljava/lang/String;" signature.
			/// </summary>
			static IntPtr SCAN_ENCODE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_ENCODE']"
			[global::Android.Runtime.Register ("SCAN_ENCODE")]
			public static string ScanEncode {
				get {
					if (SCAN_ENCODE_jfieldId == IntPtr.Zero)
						SCAN_ENCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_ENCODE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_ENCODE_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_INTERVAL_TIME is a String field, unlike the long
			/// MinScanIntervalTime.
			/// </summary>
			static IntPtr SCAN_INTERVAL_TIME_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_INTERVAL_TIME']"
			[global::Android.Runtime.Register ("SCAN_INTERVAL_TIME")]
			public static string ScanIntervalTime {
				get {
					if (SCAN_INTERVAL_TIME_jfieldId == IntPtr.Zero)
						SCAN_INTERVAL_TIME_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_INTERVAL_TIME", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_INTERVAL_TIME_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_MODE, a String field, cached after the first read.
			/// </summary>
			static IntPtr SCAN_MODE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_MODE']"
			[global::Android.Runtime.Register ("SCAN_MODE")]
			public static string ScanMode {
				get {
					if (SCAN_MODE_jfieldId == IntPtr.Zero)
						SCAN_MODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_MODE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_MODE_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_PROMPT_LED, read as a String.
			/// </summary>
			static IntPtr SCAN_PROMPT_LED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_PROMPT_LED']"
			[global::Android.Runtime.Register ("SCAN_PROMPT_LED")]
			public static string ScanPromptLed {
				get {
					if (SCAN_PROMPT_LED_jfieldId == IntPtr.Zero)
						SCAN_PROMPT_LED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_PROMPT_LED", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_PROMPT_LED_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_PROMPT_SOUND, read as a String.
			/// </summary>
			static IntPtr SCAN_PROMPT_SOUND_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_PROMPT_SOUND']"
			[global::Android.Runtime.Register ("SCAN_PROMPT_SOUND")]
			public static string ScanPromptSound {
				get {
					if (SCAN_PROMPT_SOUND_jfieldId == IntPtr.Zero)
						SCAN_PROMPT_SOUND_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_PROMPT_SOUND", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_PROMPT_SOUND_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_PROMPT_VIBRATOR, read as a String.
			/// </summary>
			static IntPtr SCAN_PROMPT_VIBRATOR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_PROMPT_VIBRATOR']"
			[global::Android.Runtime.Register ("SCAN_PROMPT_VIBRATOR")]
			public static string ScanPromptVibrator {
				get {
					if (SCAN_PROMPT_VIBRATOR_jfieldId == IntPtr.Zero)
						SCAN_PROMPT_VIBRATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_PROMPT_VIBRATOR", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_PROMPT_VIBRATOR_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_RESULT_REPLACE_CONTENT, read as a String.
			/// </summary>
			static IntPtr SCAN_RESULT_REPLACE_CONTENT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_RESULT_REPLACE_CONTENT']"
			[global::Android.Runtime.Register ("SCAN_RESULT_REPLACE_CONTENT")]
			public static string ScanResultReplaceContent {
				get {
					if (SCAN_RESULT_REPLACE_CONTENT_jfieldId == IntPtr.Zero)
						SCAN_RESULT_REPLACE_CONTENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_RESULT_REPLACE_CONTENT", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_RESULT_REPLACE_CONTENT_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_TIME_OUT is a String field, while DefaultScanTimeout reads a
			/// separate long field.
			/// </summary>
			static IntPtr SCAN_TIME_OUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_TIME_OUT']"
			[global::Android.Runtime.Register ("SCAN_TIME_OUT")]
			public static string ScanTimeOut {
				get {
					if (SCAN_TIME_OUT_jfieldId == IntPtr.Zero)
						SCAN_TIME_OUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_TIME_OUT", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_TIME_OUT_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SCAN_TRIM_LIMITS, read as a String.
			/// </summary>
			static IntPtr SCAN_TRIM_LIMITS_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SCAN_TRIM_LIMITS']"
			[global::Android.Runtime.Register ("SCAN_TRIM_LIMITS")]
			public static string ScanTrimLimits {
				get {
					if (SCAN_TRIM_LIMITS_jfieldId == IntPtr.Zero)
						SCAN_TRIM_LIMITS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN_TRIM_LIMITS", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_TRIM_LIMITS_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SUFFIX, read as a String on every access.
			/// </summary>
			static IntPtr SUFFIX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SUFFIX']"
			[global::Android.Runtime.Register ("SUFFIX")]
			public static string Suffix {
				get {
					if (SUFFIX_jfieldId == IntPtr.Zero)
						SUFFIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUFFIX", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SUFFIX_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of SUFFIX_ENABLE is a String field; ValueSuffixEnable reads a separate
			/// int.
			/// </summary>
			static IntPtr SUFFIX_ENABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='SUFFIX_ENABLE']"
			[global::Android.Runtime.Register ("SUFFIX_ENABLE")]
			public static string SuffixEnable {
				get {
					if (SUFFIX_ENABLE_jfieldId == IntPtr.Zero)
						SUFFIX_ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SUFFIX_ENABLE", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SUFFIX_ENABLE_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of TRIGGER_MODE_LEFT, read as a String; it is one of three
			/// TRIGGER_MODE_* fields handled the same way.
			/// </summary>
			static IntPtr TRIGGER_MODE_LEFT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='TRIGGER_MODE_LEFT']"
			[global::Android.Runtime.Register ("TRIGGER_MODE_LEFT")]
			public static string TriggerModeLeft {
				get {
					if (TRIGGER_MODE_LEFT_jfieldId == IntPtr.Zero)
						TRIGGER_MODE_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIGGER_MODE_LEFT", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIGGER_MODE_LEFT_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of TRIGGER_MODE_MAIN, read as a String.
			/// </summary>
			static IntPtr TRIGGER_MODE_MAIN_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='TRIGGER_MODE_MAIN']"
			[global::Android.Runtime.Register ("TRIGGER_MODE_MAIN")]
			public static string TriggerModeMain {
				get {
					if (TRIGGER_MODE_MAIN_jfieldId == IntPtr.Zero)
						TRIGGER_MODE_MAIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIGGER_MODE_MAIN", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIGGER_MODE_MAIN_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The field ID of TRIGGER_MODE_RIGHT, read as a String.
			/// </summary>
			static IntPtr TRIGGER_MODE_RIGHT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='TRIGGER_MODE_RIGHT']"
			[global::Android.Runtime.Register ("TRIGGER_MODE_RIGHT")]
			public static string TriggerModeRight {
				get {
					if (TRIGGER_MODE_RIGHT_jfieldId == IntPtr.Zero)
						TRIGGER_MODE_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIGGER_MODE_RIGHT", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIGGER_MODE_RIGHT_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The first int field: "I" is the JNI signature for a Java int, and it must match the
			/// int property type.
			/// </summary>
			static IntPtr VALUE_AUTO_NEW_LINE_OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_AUTO_NEW_LINE_OFF']"
			[global::Android.Runtime.Register ("VALUE_AUTO_NEW_LINE_OFF")]
			public static int ValueAutoNewLineOff {
				// The numbers themselves appear only in the Java class, not in this code, so
				// callers should read these properties instead of copying the numbers.
				get {
					if (VALUE_AUTO_NEW_LINE_OFF_jfieldId == IntPtr.Zero)
						VALUE_AUTO_NEW_LINE_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_AUTO_NEW_LINE_OFF", "I");
					// GetStaticIntField returns the int by value; there is no reference to
					// release.
					return JNIEnv.GetStaticIntField (class_ref, VALUE_AUTO_NEW_LINE_OFF_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_AUTO_NEW_LINE_ON is looked up with "I" and cached after the
			/// first read.
			/// </summary>
			static IntPtr VALUE_AUTO_NEW_LINE_ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_AUTO_NEW_LINE_ON']"
			[global::Android.Runtime.Register ("VALUE_AUTO_NEW_LINE_ON")]
			public static int ValueAutoNewLineOn {
				get {
					if (VALUE_AUTO_NEW_LINE_ON_jfieldId == IntPtr.Zero)
						VALUE_AUTO_NEW_LINE_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_AUTO_NEW_LINE_ON", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_AUTO_NEW_LINE_ON_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_OUT_PUT_MODE_BROADCAST is an int field, read fresh over JNI on
			/// each access.
			/// </summary>
			static IntPtr VALUE_OUT_PUT_MODE_BROADCAST_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_OUT_PUT_MODE_BROADCAST']"
			[global::Android.Runtime.Register ("VALUE_OUT_PUT_MODE_BROADCAST")]
			public static int ValueOutPutModeBroadcast {
				get {
					if (VALUE_OUT_PUT_MODE_BROADCAST_jfieldId == IntPtr.Zero)
						VALUE_OUT_PUT_MODE_BROADCAST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_OUT_PUT_MODE_BROADCAST", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_OUT_PUT_MODE_BROADCAST_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_OUT_PUT_MODE_EMULATE_KEY, an int field.
			/// </summary>
			static IntPtr VALUE_OUT_PUT_MODE_EMULATE_KEY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_OUT_PUT_MODE_EMULATE_KEY']"
			[global::Android.Runtime.Register ("VALUE_OUT_PUT_MODE_EMULATE_KEY")]
			public static int ValueOutPutModeEmulateKey {
				get {
					if (VALUE_OUT_PUT_MODE_EMULATE_KEY_jfieldId == IntPtr.Zero)
						VALUE_OUT_PUT_MODE_EMULATE_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_OUT_PUT_MODE_EMULATE_KEY", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_OUT_PUT_MODE_EMULATE_KEY_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_OUT_PUT_MODE_FILLING, an int field.
			/// </summary>
			static IntPtr VALUE_OUT_PUT_MODE_FILLING_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_OUT_PUT_MODE_FILLING']"
			[global::Android.Runtime.Register ("VALUE_OUT_PUT_MODE_FILLING")]
			public static int ValueOutPutModeFilling {
				get {
					if (VALUE_OUT_PUT_MODE_FILLING_jfieldId == IntPtr.Zero)
						VALUE_OUT_PUT_MODE_FILLING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_OUT_PUT_MODE_FILLING", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_OUT_PUT_MODE_FILLING_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_OUT_PUT_RECOVERABLE_OFF, an int field.
			/// </summary>
			static IntPtr VALUE_OUT_PUT_RECOVERABLE_OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_OUT_PUT_RECOVERABLE_OFF']"
			[global::Android.Runtime.Register ("VALUE_OUT_PUT_RECOVERABLE_OFF")]
			public static int ValueOutPutRecoverableOff {
				get {
					if (VALUE_OUT_PUT_RECOVERABLE_OFF_jfieldId == IntPtr.Zero)
						VALUE_OUT_PUT_RECOVERABLE_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_OUT_PUT_RECOVERABLE_OFF", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_OUT_PUT_RECOVERABLE_OFF_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_OUT_PUT_RECOVERABLE_ON, an int field.
			/// </summary>
			static IntPtr VALUE_OUT_PUT_RECOVERABLE_ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_OUT_PUT_RECOVERABLE_ON']"
			[global::Android.Runtime.Register ("VALUE_OUT_PUT_RECOVERABLE_ON")]
			public static int ValueOutPutRecoverableOn {
				get {
					if (VALUE_OUT_PUT_RECOVERABLE_ON_jfieldId == IntPtr.Zero)
						VALUE_OUT_PUT_RECOVERABLE_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_OUT_PUT_RECOVERABLE_ON", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_OUT_PUT_RECOVERABLE_ON_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_PREFIX_DISABLE, an int field.
			/// </summary>
			static IntPtr VALUE_PREFIX_DISABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_PREFIX_DISABLE']"
			[global::Android.Runtime.Register ("VALUE_PREFIX_DISABLE")]
			public static int ValuePrefixDisable {
				get {
					if (VALUE_PREFIX_DISABLE_jfieldId == IntPtr.Zero)
						VALUE_PREFIX_DISABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_PREFIX_DISABLE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_PREFIX_DISABLE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_PREFIX_ENABLE, an int field, separate from the String field
			/// behind PrefixEnable.
			/// </summary>
			static IntPtr VALUE_PREFIX_ENABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_PREFIX_ENABLE']"
			[global::Android.Runtime.Register ("VALUE_PREFIX_ENABLE")]
			public static int ValuePrefixEnable {
				get {
					if (VALUE_PREFIX_ENABLE_jfieldId == IntPtr.Zero)
						VALUE_PREFIX_ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_PREFIX_ENABLE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_PREFIX_ENABLE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_DISABLE, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_DISABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_DISABLE']"
			[global::Android.Runtime.Register ("VALUE_SCAN_DISABLE")]
			public static int ValueScanDisable {
				get {
					if (VALUE_SCAN_DISABLE_jfieldId == IntPtr.Zero)
						VALUE_SCAN_DISABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_DISABLE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_DISABLE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_ENABLE, an int field, separate from the String field
			/// behind ScanEnable.
			/// </summary>
			static IntPtr VALUE_SCAN_ENABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_ENABLE']"
			[global::Android.Runtime.Register ("VALUE_SCAN_ENABLE")]
			public static int ValueScanEnable {
				get {
					if (VALUE_SCAN_ENABLE_jfieldId == IntPtr.Zero)
						VALUE_SCAN_ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_ENABLE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_ENABLE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_ENCODE_GBK, an int field; the property name keeps the
			/// Java name's letters.
			/// </summary>
			static IntPtr VALUE_SCAN_ENCODE_GBK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_ENCODE_GBK']"
			[global::Android.Runtime.Register ("VALUE_SCAN_ENCODE_GBK")]
			public static int ValueScanEncodeGbk {
				get {
					if (VALUE_SCAN_ENCODE_GBK_jfieldId == IntPtr.Zero)
						VALUE_SCAN_ENCODE_GBK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_ENCODE_GBK", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_ENCODE_GBK_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_ENCODE_ISO_8859_1; the underscores are dropped in the
			/// property name, but the JNI lookup keeps the exact Java name.
			/// </summary>
			static IntPtr VALUE_SCAN_ENCODE_ISO_8859_1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_ENCODE_ISO_8859_1']"
			[global::Android.Runtime.Register ("VALUE_SCAN_ENCODE_ISO_8859_1")]
			public static int ValueScanEncodeIso88591 {
				get {
					if (VALUE_SCAN_ENCODE_ISO_8859_1_jfieldId == IntPtr.Zero)
						VALUE_SCAN_ENCODE_ISO_8859_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_ENCODE_ISO_8859_1", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_ENCODE_ISO_8859_1_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_ENCODE_UTF_8; here too the JNI lookup uses the exact Java
			/// name, whatever the property is called.
			/// </summary>
			static IntPtr VALUE_SCAN_ENCODE_UTF_8_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_ENCODE_UTF_8']"
			[global::Android.Runtime.Register ("VALUE_SCAN_ENCODE_UTF_8")]
			public static int ValueScanEncodeUtf8 {
				get {
					if (VALUE_SCAN_ENCODE_UTF_8_jfieldId == IntPtr.Zero)
						VALUE_SCAN_ENCODE_UTF_8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_ENCODE_UTF_8", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_ENCODE_UTF_8_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_MODE_CONTINUE, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_MODE_CONTINUE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_MODE_CONTINUE']"
			[global::Android.Runtime.Register ("VALUE_SCAN_MODE_CONTINUE")]
			public static int ValueScanModeContinue {
				get {
					if (VALUE_SCAN_MODE_CONTINUE_jfieldId == IntPtr.Zero)
						VALUE_SCAN_MODE_CONTINUE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_MODE_CONTINUE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_MODE_CONTINUE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_MODE_DOWN_UP, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_MODE_DOWN_UP_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_MODE_DOWN_UP']"
			[global::Android.Runtime.Register ("VALUE_SCAN_MODE_DOWN_UP")]
			public static int ValueScanModeDownUp {
				get {
					if (VALUE_SCAN_MODE_DOWN_UP_jfieldId == IntPtr.Zero)
						VALUE_SCAN_MODE_DOWN_UP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_MODE_DOWN_UP", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_MODE_DOWN_UP_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_MODE_TIME_OUT, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_MODE_TIME_OUT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_MODE_TIME_OUT']"
			[global::Android.Runtime.Register ("VALUE_SCAN_MODE_TIME_OUT")]
			public static int ValueScanModeTimeOut {
				get {
					if (VALUE_SCAN_MODE_TIME_OUT_jfieldId == IntPtr.Zero)
						VALUE_SCAN_MODE_TIME_OUT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_MODE_TIME_OUT", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_MODE_TIME_OUT_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_PROMPT_LED_OFF, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_PROMPT_LED_OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_PROMPT_LED_OFF']"
			[global::Android.Runtime.Register ("VALUE_SCAN_PROMPT_LED_OFF")]
			public static int ValueScanPromptLedOff {
				get {
					if (VALUE_SCAN_PROMPT_LED_OFF_jfieldId == IntPtr.Zero)
						VALUE_SCAN_PROMPT_LED_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_PROMPT_LED_OFF", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_PROMPT_LED_OFF_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_PROMPT_LED_ON, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_PROMPT_LED_ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_PROMPT_LED_ON']"
			[global::Android.Runtime.Register ("VALUE_SCAN_PROMPT_LED_ON")]
			public static int ValueScanPromptLedOn {
				get {
					if (VALUE_SCAN_PROMPT_LED_ON_jfieldId == IntPtr.Zero)
						VALUE_SCAN_PROMPT_LED_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_PROMPT_LED_ON", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_PROMPT_LED_ON_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_PROMPT_SOUND_OFF, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_PROMPT_SOUND_OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_PROMPT_SOUND_OFF']"
			[global::Android.Runtime.Register ("VALUE_SCAN_PROMPT_SOUND_OFF")]
			public static int ValueScanPromptSoundOff {
				get {
					if (VALUE_SCAN_PROMPT_SOUND_OFF_jfieldId == IntPtr.Zero)
						VALUE_SCAN_PROMPT_SOUND_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_PROMPT_SOUND_OFF", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_PROMPT_SOUND_OFF_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_PROMPT_SOUND_ON, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_PROMPT_SOUND_ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_PROMPT_SOUND_ON']"
			[global::Android.Runtime.Register ("VALUE_SCAN_PROMPT_SOUND_ON")]
			public static int ValueScanPromptSoundOn {
				get {
					if (VALUE_SCAN_PROMPT_SOUND_ON_jfieldId == IntPtr.Zero)
						VALUE_SCAN_PROMPT_SOUND_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_PROMPT_SOUND_ON", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_PROMPT_SOUND_ON_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_PROMPT_VIBRATOR_OFF, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_PROMPT_VIBRATOR_OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_PROMPT_VIBRATOR_OFF']"
			[global::Android.Runtime.Register ("VALUE_SCAN_PROMPT_VIBRATOR_OFF")]
			public static int ValueScanPromptVibratorOff {
				get {
					if (VALUE_SCAN_PROMPT_VIBRATOR_OFF_jfieldId == IntPtr.Zero)
						VALUE_SCAN_PROMPT_VIBRATOR_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_PROMPT_VIBRATOR_OFF", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_PROMPT_VIBRATOR_OFF_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SCAN_PROMPT_VIBRATOR_ON, an int field.
			/// </summary>
			static IntPtr VALUE_SCAN_PROMPT_VIBRATOR_ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SCAN_PROMPT_VIBRATOR_ON']"
			[global::Android.Runtime.Register ("VALUE_SCAN_PROMPT_VIBRATOR_ON")]
			public static int ValueScanPromptVibratorOn {
				get {
					if (VALUE_SCAN_PROMPT_VIBRATOR_ON_jfieldId == IntPtr.Zero)
						VALUE_SCAN_PROMPT_VIBRATOR_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SCAN_PROMPT_VIBRATOR_ON", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SCAN_PROMPT_VIBRATOR_ON_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SUFFIX_DISABLE, an int field.
			/// </summary>
			static IntPtr VALUE_SUFFIX_DISABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SUFFIX_DISABLE']"
			[global::Android.Runtime.Register ("VALUE_SUFFIX_DISABLE")]
			public static int ValueSuffixDisable {
				get {
					if (VALUE_SUFFIX_DISABLE_jfieldId == IntPtr.Zero)
						VALUE_SUFFIX_DISABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SUFFIX_DISABLE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SUFFIX_DISABLE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_SUFFIX_ENABLE, an int field, separate from the String field
			/// behind SuffixEnable.
			/// </summary>
			static IntPtr VALUE_SUFFIX_ENABLE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_SUFFIX_ENABLE']"
			[global::Android.Runtime.Register ("VALUE_SUFFIX_ENABLE")]
			public static int ValueSuffixEnable {
				get {
					if (VALUE_SUFFIX_ENABLE_jfieldId == IntPtr.Zero)
						VALUE_SUFFIX_ENABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_SUFFIX_ENABLE", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_SUFFIX_ENABLE_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_TRIGGER_OFF, an int field.
			/// </summary>
			static IntPtr VALUE_TRIGGER_OFF_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_TRIGGER_OFF']"
			[global::Android.Runtime.Register ("VALUE_TRIGGER_OFF")]
			public static int ValueTriggerOff {
				get {
					if (VALUE_TRIGGER_OFF_jfieldId == IntPtr.Zero)
						VALUE_TRIGGER_OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_TRIGGER_OFF", "I");
					return JNIEnv.GetStaticIntField (class_ref, VALUE_TRIGGER_OFF_jfieldId);
				}
			}

			/// <summary>
			/// The field ID of VALUE_TRIGGER_ON, the last int field, handled with the same lazy
			/// lookup as all the others.
			/// </summary>
			static IntPtr VALUE_TRIGGER_ON_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.selteren.android.scan']/class[@name='ScanSettings.Global']/field[@name='VALUE_TRIGGER_ON']"
			[global::Android.Runtime.Register ("VALUE_TRIGGER_ON")]
			public static int ValueTriggerOn {
				get {
					if (VALUE_TRIGGER_ON_jfieldId == IntPtr.Zero)
						VALUE_TRIGGER_ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VALUE_TRIGGER_ON", "I");
					// Like every getter here, this passes Global's class_ref, so the value comes
					// from the nested Java class, never the outer one.
					return JNIEnv.GetStaticIntField (class_ref, VALUE_TRIGGER_ON_jfieldId);
				}
			}

		}

	}
}

/*
 * Gives C# code access to the Java enum com.abbyy.mobile.ocr4.RecognitionLanguage through a sealed
 * managed wrapper that talks to the Java objects over JNI. Each static property reads one Java
 * static field by its name and type descriptor and wraps the reference it gets back. The instance
 * properties and methods call the Java method of the same name on the wrapped object and convert
 * the result into a C# string, bool, int or array. Every lookup goes through the shared _members
 * table, which ties this managed type to the Java class. No results are stored on the managed
 * side, so each value comes from Java when it is asked for.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/RecognitionLanguage", DoNotGenerateAcw=true)]
	public sealed class RecognitionLanguage : global::Java.Lang.Enum, global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage {
		/// <summary>
		/// Binds this managed type to the Java class named in the Register attribute, and the
		/// string here must match that JNI class name. Every field read and method call below finds
		/// its target through this object by an encoded name-and-signature string, so a wrong class
		/// name here would make every member lookup fail.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionLanguage", typeof (RecognitionLanguage));

		/// <summary>
		/// Gives the Java.Interop base machinery this class's own member table when it asks an
		/// object for its peer metadata, instead of the table of the base enum class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// JNI handle of the Java class, taken from the same _members table. Together with
		/// ThresholdType it tells the Java.Lang.Object base which Java class and managed type this
		/// wrapper binds, so both stay consistent with every member lookup below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the type registered with _members, which is
		/// RecognitionLanguage itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Shortcut to the same JNI class handle as ThresholdClass, readable inside this assembly
		/// without needing an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Afrikaans']"
		[Register ("Afrikaans")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Afrikaans {
			// Reads the Java static field Afrikaans through _members. The id string is the Java
			// field name, a dot, and the JNI descriptor of the field's type, which here is an
			// object of this same class. GetObjectValue returns a JNI local reference, and
			// GetObject wraps its handle as a RecognitionLanguage. TransferLocalRef lets the
			// wrapper take over and release that local reference, so none pile up when constants
			// are read in a loop.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Afrikaans.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Albanian']"
		[Register ("Albanian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Albanian {
			// Nothing is cached on the managed side. Each read of Albanian repeats the JNI field
			// read and the wrap, so code that needs a constant many times can keep the result in a
			// local.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Albanian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Basque']"
		[Register ("Basque")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Basque {
			// The part of the id before the dot must equal the Java field name exactly, letter
			// case included. The C# property name takes no part in the lookup, so renaming Basque
			// in C# leaves the binding working, while editing the string does not.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Basque.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Breton']"
		[Register ("Breton")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Breton {
			// If the named field does not exist in the Java class at run time, the JNI field
			// lookup fails on the first access to Breton and surfaces as an exception, not as a
			// null result.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Breton.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Bulgarian']"
		[Register ("Bulgarian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Bulgarian {
			// The first static field read on this class, from whichever property, makes the JVM
			// initialize the Java class if it has not been initialized yet. That cost, and any
			// failure in the Java static initializer, lands on that first read.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Bulgarian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Byelorussian']"
		[Register ("Byelorussian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Byelorussian {
			// Java assigns enum constant fields once, during class initialization. So repeated
			// reads of Byelorussian reach the same Java object, whatever the identity of the
			// managed wrapper returned each time.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Byelorussian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Catalan']"
		[Register ("Catalan")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Catalan {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Catalan.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Chechen']"
		[Register ("Chechen")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Chechen {
			// GetObject is generic over RecognitionLanguage, so the wrapper comes back already
			// typed and needs no cast, unlike the array results from JNIEnv.GetArray further down.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Chechen.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='ChineseSimplified']"
		[Register ("ChineseSimplified")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage ChineseSimplified {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("ChineseSimplified.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='ChineseTraditional']"
		[Register ("ChineseTraditional")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage ChineseTraditional {
			// ChineseSimplified and ChineseTraditional read separate Java fields, and each id
			// names only its own field. Adding a constant by copying a getter therefore means
			// changing both the Register name and the field name inside the id string.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("ChineseTraditional.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='CrimeanTatar']"
		[Register ("CrimeanTatar")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage CrimeanTatar {
			// GetObjectValue yields a JniObjectReference, and its Handle is the raw IntPtr that
			// the Java.Lang.Object.GetObject overload used here takes.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("CrimeanTatar.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Croatian']"
		[Register ("Croatian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Croatian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Croatian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Czech']"
		[Register ("Czech")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Czech {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Czech.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Danish']"
		[Register ("Danish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Danish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Danish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Digits']"
		[Register ("Digits")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Digits {
			// Digits is read the same way as the language-named fields, as are Mixed and Undefined
			// further down; this wrapper gives none of them special handling.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Digits.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Dutch']"
		[Register ("Dutch")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Dutch {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Dutch.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='DutchBelgian']"
		[Register ("DutchBelgian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage DutchBelgian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("DutchBelgian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='English']"
		[Register ("English")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage English {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("English.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Estonian']"
		[Register ("Estonian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Estonian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Estonian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Fijian']"
		[Register ("Fijian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Fijian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Fijian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Finnish']"
		[Register ("Finnish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Finnish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Finnish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='French']"
		[Register ("French")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage French {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("French.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='German']"
		[Register ("German")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage German {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("German.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='GermanNewSpelling']"
		[Register ("GermanNewSpelling")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage GermanNewSpelling {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("GermanNewSpelling.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Greek']"
		[Register ("Greek")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Greek {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Greek.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Hawaiian']"
		[Register ("Hawaiian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Hawaiian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Hawaiian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Hungarian']"
		[Register ("Hungarian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Hungarian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Hungarian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Icelandic']"
		[Register ("Icelandic")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Icelandic {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Icelandic.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Indonesian']"
		[Register ("Indonesian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Indonesian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Indonesian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Irish']"
		[Register ("Irish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Irish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Irish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Italian']"
		[Register ("Italian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Italian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Italian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Japanese']"
		[Register ("Japanese")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Japanese {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Japanese.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Kabardian']"
		[Register ("Kabardian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Kabardian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Kabardian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Korean']"
		[Register ("Korean")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Korean {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Korean.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='KoreanHangul']"
		[Register ("KoreanHangul")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage KoreanHangul {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("KoreanHangul.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='KoreanHanja']"
		[Register ("KoreanHanja")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage KoreanHanja {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("KoreanHanja.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Latin']"
		[Register ("Latin")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Latin {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Latin.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Latvian']"
		[Register ("Latvian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Latvian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Latvian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Lithuanian']"
		[Register ("Lithuanian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Lithuanian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Lithuanian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='MRZ']"
		[Register ("MRZ")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Mrz {
			// The C# name Mrz differs from the Java field MRZ. The Register attribute and the id
			// keep the Java spelling, because JNI matches only against that.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("MRZ.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Macedonian']"
		[Register ("Macedonian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Macedonian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Macedonian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Malay']"
		[Register ("Malay")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Malay {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Malay.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Maori']"
		[Register ("Maori")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Maori {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Maori.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Mixed']"
		[Register ("Mixed")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Mixed {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Mixed.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Moldavian']"
		[Register ("Moldavian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Moldavian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Moldavian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Mongol']"
		[Register ("Mongol")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Mongol {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Mongol.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Norwegian']"
		[Register ("Norwegian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Norwegian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Norwegian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='NorwegianBokmal']"
		[Register ("NorwegianBokmal")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage NorwegianBokmal {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("NorwegianBokmal.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='NorwegianNynorsk']"
		[Register ("NorwegianNynorsk")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage NorwegianNynorsk {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("NorwegianNynorsk.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Ossetic']"
		[Register ("Ossetic")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Ossetic {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Ossetic.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Passport_RU']"
		[Register ("Passport_RU")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage PassportRU {
			// The Java field Passport_RU contains underscores that the C# name PassportRU drops.
			// The lookup uses the underscored Java name, so that is the spelling the id must keep.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Passport_RU.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Passport_RU_Numbers']"
		[Register ("Passport_RU_Numbers")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage PassportRUNumbers {
			// Same mapping for Passport_RU_Numbers: the C# name joins the segments, while the id
			// keeps every underscore.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Passport_RU_Numbers.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Passport_RU_RegExp']"
		[Register ("Passport_RU_RegExp")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage PassportRURegExp {
			// Passport_RU_RegExp follows the same rule; only the id string decides which Java
			// field is read.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Passport_RU_RegExp.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Polish']"
		[Register ("Polish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Polish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Polish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Portuguese']"
		[Register ("Portuguese")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Portuguese {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Portuguese.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='PortugueseBrazilian']"
		[Register ("PortugueseBrazilian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage PortugueseBrazilian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("PortugueseBrazilian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Provencal']"
		[Register ("Provencal")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Provencal {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Provencal.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='RhaetoRomanic']"
		[Register ("RhaetoRomanic")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage RhaetoRomanic {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("RhaetoRomanic.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Romanian']"
		[Register ("Romanian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Romanian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Romanian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Russian']"
		[Register ("Russian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Russian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Russian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Samoan']"
		[Register ("Samoan")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Samoan {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Samoan.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Serbian']"
		[Register ("Serbian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Serbian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Serbian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Slovak']"
		[Register ("Slovak")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Slovak {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Slovak.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Slovenian']"
		[Register ("Slovenian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Slovenian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Slovenian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Spanish']"
		[Register ("Spanish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Spanish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Spanish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Swahili']"
		[Register ("Swahili")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Swahili {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Swahili.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Swedish']"
		[Register ("Swedish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Swedish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Swedish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Tagalog']"
		[Register ("Tagalog")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Tagalog {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Tagalog.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Tatar']"
		[Register ("Tatar")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Tatar {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Tatar.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Turkish']"
		[Register ("Turkish")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Turkish {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Turkish.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Ukrainian']"
		[Register ("Ukrainian")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Ukrainian {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Ukrainian.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Undefined']"
		[Register ("Undefined")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Undefined {
			// Undefined is read like any other field here. This code does not turn it into null;
			// it returns whatever the Java field refers to, wrapped.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Undefined.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='Welsh']"
		[Register ("Welsh")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage Welsh {
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("Welsh.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/field[@name='WestEuropean']"
		[Register ("WestEuropean")]
		public static global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage WestEuropean {
			// A new Java constant needs its own property here, with a matching Register name and
			// id string, because nothing in this class discovers fields on its own. Values()
			// returns every constant without naming each one.
			get { return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (_members.StaticFields.GetObjectValue ("WestEuropean.Lcom/abbyy/mobile/ocr4/RecognitionLanguage;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// Wraps an existing Java object, with transfer saying whether the wrapper takes over the
		/// given JNI reference. Because the constructor is internal, code outside this assembly
		/// gets instances from the static members or from runtime wrapping such as GetObject, not
		/// by calling new.
		/// </summary>
		internal RecognitionLanguage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='getDictionaryLanguagesForGroup' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.ocr4.RecognitionLanguage']]"
		[Register ("getDictionaryLanguagesForGroup", "(Lcom/abbyy/mobile/ocr4/RecognitionLanguage;)[Lcom/abbyy/mobile/ocr4/RecognitionLanguage;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage[] GetDictionaryLanguagesForGroup (global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage p0)
		{
			// JNI method name and signature: the method takes one RecognitionLanguage and returns
			// an array of RecognitionLanguage. It must match the Java method exactly, or the
			// lookup fails when the method is called.
			const string __id = "getDictionaryLanguagesForGroup.(Lcom/abbyy/mobile/ocr4/RecognitionLanguage;)[Lcom/abbyy/mobile/ocr4/RecognitionLanguage;";
			// Allocates one argument slot on the stack, which is why this method is unsafe. The
			// slot only has to outlive the JNI call below.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null p0 is sent as a null Java reference (IntPtr.Zero) instead of throwing here,
			// so any null handling is up to the Java method. The cast reads the JNI handle through
			// the Java.Lang.Object base.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Static call on the Java class; the result is a local reference to a Java array.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Builds a new managed RecognitionLanguage array from the Java array, wrapping each
			// element, and TransferLocalRef releases the array's local reference. The returned
			// array is separate from the Java one, so replacing its slots does not change anything
			// on the Java side.
			return (global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage));
		}

		/// <summary>
		/// String returned by the Java method getFileName for this constant, named in the Register
		/// attribute on the getter and fetched again on every access.
		/// </summary>
		public unsafe string FileName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='getFileName' and count(parameter)=0]"
			[Register ("getFileName", "()Ljava/lang/String;", "GetGetFileNameHandler")]
			get {
				// Id in name.signature form: the method takes no parameters and returns
				// java.lang.String.
				const string __id = "getFileName.()Ljava/lang/String;";
				// Calls the Java method on this object with no arguments (a null argument
				// pointer), using virtual dispatch, so the implementation that runs is the one of
				// the Java object's own runtime class.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Converts the Java string to a C# string and releases its local reference. The !
				// only silences the nullable warning and adds no runtime check, so a null returned
				// by Java still comes back as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Value of the Java method hasDictionary for this constant, fetched from Java each time
		/// the property is read.
		/// </summary>
		public unsafe bool HasDictionary {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='hasDictionary' and count(parameter)=0]"
			[Register ("hasDictionary", "()Z", "GetHasDictionaryHandler")]
			get {
				// ()Z is the JNI descriptor of a method that takes nothing and returns boolean.
				const string __id = "hasDictionary.()Z";
				// The jboolean comes back directly as a C# bool, so unlike the string and array
				// calls there is no reference to release.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Same call shape as HasDictionary; only the Java method name in the id differs.
		/// </summary>
		public unsafe bool HasKeywords {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='hasKeywords' and count(parameter)=0]"
			[Register ("hasKeywords", "()Z", "GetHasKeywordsHandler")]
			get {
				const string __id = "hasKeywords.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Answer from the Java method isCjk. This wrapper does not derive it from the constant's
		/// name or id, so the rule behind it lives only in the Java class.
		/// </summary>
		public unsafe bool IsCjk {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='isCjk' and count(parameter)=0]"
			[Register ("isCjk", "()Z", "GetIsCjkHandler")]
			get {
				const string __id = "isCjk.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// A separate Java call from IsCjk; this wrapper does not tie the two results to each
		/// other.
		/// </summary>
		public unsafe bool IsKorean {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='isKorean' and count(parameter)=0]"
			[Register ("isKorean", "()Z", "GetIsKoreanHandler")]
			get {
				const string __id = "isKorean.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Result of the Java method isLanguagesGroup, read live on each access like every boolean
		/// property here.
		/// </summary>
		public unsafe bool IsLanguagesGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='isLanguagesGroup' and count(parameter)=0]"
			[Register ("isLanguagesGroup", "()Z", "GetIsLanguagesGroupHandler")]
			get {
				const string __id = "isLanguagesGroup.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Integer from the Java method getLanguageId. What the number means is decided by the Java
		/// library, not by this wrapper.
		/// </summary>
		public unsafe int LanguageId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='getLanguageId' and count(parameter)=0]"
			[Register ("getLanguageId", "()I", "GetGetLanguageIdHandler")]
			get {
				const string __id = "getLanguageId.()I";
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='needCjkPatterns' and count(parameter)=0]"
		[Register ("needCjkPatterns", "()Z", "")]
		public unsafe bool NeedCjkPatterns ()
		{
			// Unlike the boolean properties above, which wrap Java methods named with get, is or
			// has, needCjkPatterns is bound as a plain method. The call itself works the same way.
			const string __id = "needCjkPatterns.()Z";
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='needEuropeanPatterns' and count(parameter)=0]"
		[Register ("needEuropeanPatterns", "()Z", "")]
		public unsafe bool NeedEuropeanPatterns ()
		{
			// Each of these need methods is its own Java call, so asking several of them costs one
			// JNI round trip each, with no batching.
			const string __id = "needEuropeanPatterns.()Z";
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='needKoreanHanjaPatterns' and count(parameter)=0]"
		[Register ("needKoreanHanjaPatterns", "()Z", "")]
		public unsafe bool NeedKoreanHanjaPatterns ()
		{
			// The Java name in the id keeps the spelling needKoreanHanjaPatterns, and JNI matches
			// it case-sensitively.
			const string __id = "needKoreanHanjaPatterns.()Z";
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='needKoreanSpecificPatterns' and count(parameter)=0]"
		[Register ("needKoreanSpecificPatterns", "()Z", "")]
		public unsafe bool NeedKoreanSpecificPatterns ()
		{
			const string __id = "needKoreanSpecificPatterns.()Z";
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='needMRZPatterns' and count(parameter)=0]"
		[Register ("needMRZPatterns", "()Z", "")]
		public unsafe bool NeedMRZPatterns ()
		{
			// The id keeps MRZ in capitals, as in the Java method name, because JNI method lookup
			// is case-sensitive.
			const string __id = "needMRZPatterns.()Z";
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='needPassportRuPatterns' and count(parameter)=0]"
		[Register ("needPassportRuPatterns", "()Z", "")]
		public unsafe bool NeedPassportRuPatterns ()
		{
			// The Java method is spelt needPassportRuPatterns, with Ru in mixed case, unlike the
			// field Passport_RU. The id must keep this exact spelling.
			const string __id = "needPassportRuPatterns.()Z";
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionLanguage;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage ValueOf (string? p0)
		{
			// Calls the Java enum's static valueOf(String), which returns the constant whose Java
			// name equals p0 exactly.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionLanguage;";
			// Creates a Java string local reference from p0. A null p0 gives a null reference, so
			// Java receives null, and the enum valueOf then throws NullPointerException.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try/finally deletes the string reference even when the Java call throws. One
			// example is the IllegalArgumentException that enum valueOf raises for a name that
			// matches no constant.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The name must be the Java spelling used in the field ids above. For the property
				// Mrz pass "MRZ", and for PassportRU pass "Passport_RU"; the C# spellings "Mrz"
				// and "PassportRU" do not match.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned reference goes to the wrapper through TransferLocalRef, so only the
				// argument string is left for the finally block to free.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the Java string created from p0. Local references are limited per JNI
				// frame, so skipping this would leak one per call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionLanguage']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionLanguage;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage[] Values ()
		{
			// Java enum values() returns every constant in Java declaration order, which need not
			// match the alphabetical order of the properties in this class.
			const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionLanguage;";
			// Static call with no arguments, so null is passed as the argument pointer.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Java builds a fresh array on each values() call, and GetArray copies it again into a
			// managed array with one wrapper per constant. Each call therefore costs a JNI round
			// trip plus that copying, and callers may change the returned array without affecting
			// anything else.
			return (global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage));
		}
	}
}

/*
 * Exposes the constants of a Java enum to managed code as static properties of a sealed
 * Java.Lang.Enum subclass. Every getter, Values and ValueOf go through the shared static _members
 * table, which names the Java class. Each getter reads one static field by its name and JNI
 * signature, then wraps the returned local reference. Values lists every Java constant in
 * declaration order, and ValueOf maps a constant's exact name back to it. Nothing is cached here,
 * so each call crosses into Java again. The runtime builds instances only through the internal
 * handle constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr {
	/// <summary>
	/// DoNotGenerateAcw stops the build from generating a Java wrapper class, because
	/// com/abbyy/mobile/rtr/Language is an existing Java class that this managed type only mirrors.
	/// </summary>
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/Language", DoNotGenerateAcw=true)]
	public sealed class Language : global::Java.Lang.Enum {

		/// <summary>
		/// The Register name must equal the Java field name exactly. Renaming the C# property
		/// changes nothing in Java, but this string and the field key below must stay in step with
		/// the Java enum.
		/// </summary>
		[Register ("Afrikaans")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Afrikaans {
			get {
				// The key joins the field name and its JNI type signature with a dot, so
				// Afrikaans.Lcom/abbyy/mobile/rtr/Language; reads static field Afrikaans of type
				// Language. TransferLocalRef hands the local reference to GetObject, which takes
				// it over and frees it, so nothing here may delete it again.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Afrikaans.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Internal access to the JNI class of this enum. It is the same handle ThresholdClass
		/// reports.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The handle belongs to _members and lives as long as it does; callers must not
				// delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[Register ("Albanian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Albanian {
			get {
				// Each read makes a new JNI call and a new local reference. Code that uses a
				// constant in a tight loop can keep the returned object instead of reading the
				// property each time.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Albanian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Basque")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Basque {
			get {
				// Getters differ only in the name before the dot. Adding a constant by copying one
				// means changing both the Register name and that prefix, for example from
				// Basque.Lcom/abbyy/mobile/rtr/Language; to the new name.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Basque.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Belarusian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Belarusian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Belarusian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Breton")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Breton {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Breton.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Bulgarian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Bulgarian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Bulgarian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Catalan")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Catalan {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Catalan.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Chechen")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Chechen {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Chechen.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ChineseSimplified")]
		public static global::Com.Abbyy.Mobile.Rtr.Language ChineseSimplified {
			get {
				// Multi-word constants such as ChineseSimplified keep the Java spelling unchanged
				// in both the attribute and the key. There is no separator or case mapping between
				// the C# and Java names.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("ChineseSimplified.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ChineseTraditional")]
		public static global::Com.Abbyy.Mobile.Rtr.Language ChineseTraditional {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("ChineseTraditional.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("CrimeanTatar")]
		public static global::Com.Abbyy.Mobile.Rtr.Language CrimeanTatar {
			get {
				// Reading many constants one property at a time costs one JNI field read each.
				// Values() fetches them all in a single call.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("CrimeanTatar.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Croatian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Croatian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Croatian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Czech")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Czech {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Czech.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Danish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Danish {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Danish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Dutch")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Dutch {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Dutch.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DutchBelgian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language DutchBelgian {
			get {
				// DutchBelgian is its own Java field, separate from Dutch. ValueOf("DutchBelgian")
				// returns this constant, while ValueOf("Dutch") returns the one above.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("DutchBelgian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("English")]
		public static global::Com.Abbyy.Mobile.Rtr.Language English {
			get {
				// ValueOf("English") reaches the same Java constant by its name rather than
				// through this field key.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("English.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Estonian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Estonian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Estonian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Fijian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Fijian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Fijian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Finnish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Finnish {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Finnish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("French")]
		public static global::Com.Abbyy.Mobile.Rtr.Language French {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("French.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("German")]
		public static global::Com.Abbyy.Mobile.Rtr.Language German {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("German.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("GermanNewSpelling")]
		public static global::Com.Abbyy.Mobile.Rtr.Language GermanNewSpelling {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("GermanNewSpelling.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Greek")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Greek {
			get {
				// Name() inherited from Java.Lang.Enum returns the declared name, here "Greek".
				// Passing it to ValueOf returns this constant again, so Name and ValueOf
				// round-trip.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Greek.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Hawaiian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Hawaiian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Hawaiian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Hungarian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Hungarian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Hungarian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Icelandic")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Icelandic {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Icelandic.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Indonesian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Indonesian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Indonesian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Irish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Irish {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Irish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Italian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Italian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Italian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Japanese")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Japanese {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Japanese.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Kabardian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Kabardian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Kabardian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Korean")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Korean {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Korean.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Latin")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Latin {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Latin.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Latvian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Latvian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Latvian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Lithuanian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Lithuanian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Lithuanian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Macedonian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Macedonian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Macedonian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Malay")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Malay {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Malay.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Maori")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Maori {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Maori.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Moldavian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Moldavian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Moldavian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Mongol")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Mongol {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Mongol.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("NorwegianBokmal")]
		public static global::Com.Abbyy.Mobile.Rtr.Language NorwegianBokmal {
			get {
				// Ordinal() gives the position in the Java declaration. The order of the
				// properties in this class sets nothing.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("NorwegianBokmal.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("NorwegianNynorsk")]
		public static global::Com.Abbyy.Mobile.Rtr.Language NorwegianNynorsk {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("NorwegianNynorsk.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Ossetic")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Ossetic {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Ossetic.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Polish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Polish {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Polish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Portuguese")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Portuguese {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Portuguese.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("PortugueseBrazilian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language PortugueseBrazilian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("PortugueseBrazilian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Provencal")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Provencal {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Provencal.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("RhaetoRomanic")]
		public static global::Com.Abbyy.Mobile.Rtr.Language RhaetoRomanic {
			get {
				// RhaetoRomanic is one Java identifier, so both the Register string and the key
				// use it whole, with no hyphen or space.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("RhaetoRomanic.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Romanian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Romanian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Romanian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Russian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Russian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Russian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Samoan")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Samoan {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Samoan.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Serbian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Serbian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Serbian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Slovak")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Slovak {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Slovak.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Slovenian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Slovenian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Slovenian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Spanish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Spanish {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Spanish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Swahili")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Swahili {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Swahili.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Swedish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Swedish {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Swedish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Tagalog")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Tagalog {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Tagalog.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Tatar")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Tatar {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Tatar.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Turkish")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Turkish {
			get {
				// The returned object is a managed peer. Disposing it releases only this wrapper's
				// reference; the Java constant stays reachable through its static field, and the
				// next read wraps it again.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Turkish.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Ukrainian")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Ukrainian {
			get {
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Ukrainian.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("Welsh")]
		public static global::Com.Abbyy.Mobile.Rtr.Language Welsh {
			get {
				// A key naming a field that the Java class lacks is resolved only when the getter
				// runs. It fails at run time, not at build time, so each new key needs a run to
				// check it.
				return Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Rtr.Language> (_members.StaticFields.GetObjectValue ("Welsh.Lcom/abbyy/mobile/rtr/Language;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// _members pairs the JNI class name with the managed type. Every getter, class_ref,
		/// Values, ValueOf and the overrides below depend on it, so the class name string must
		/// match the Java class exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/Language", typeof (Language));

		/// <summary>
		/// Gives the Java.Lang.Object base this type's member table, so base-class JNI work
		/// resolves against com/abbyy/mobile/rtr/Language.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Generated bindings compare an object's runtime type with ThresholdType to choose between
		/// virtual and non-virtual JNI calls. The class is sealed, so here the two always match.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the typeof(Language) passed to the XAPeerMembers constructor above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor when it wraps a Java reference, as GetObject does in
		/// each getter. The transfer argument says how ownership of javaReference passes to the new
		/// object; with TransferLocalRef the local reference is freed once it has been taken over.
		/// </summary>
		internal Language (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Calls Java's static values(), which returns a new array holding every constant in
		/// declaration order, so changing the result does not affect the enum.
		/// </summary>
		[Register ("values", "()[Lcom/abbyy/mobile/rtr/Language;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.Language[] Values ()
		{
			// GetArray copies the Java array into a managed Language[] and, through
			// TransferLocalRef, frees the array's local reference. The cast is needed because
			// GetArray returns an untyped Array.
			return (global::Com.Abbyy.Mobile.Rtr.Language[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/abbyy/mobile/rtr/Language;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Rtr.Language));
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/Language;", "")]
		public static unsafe global::Com.Abbyy.Mobile.Rtr.Language ValueOf (string p0)
		{
			// NewString creates a Java string local reference for the name. The finally block
			// deletes it whether or not the call throws, so a failed lookup still frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// stackalloc reserves the single argument slot on the stack, which is why the
				// method is unsafe. The slot lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java's valueOf matches the exact, case-sensitive constant name. "Spanish"
				// returns that constant, while "spanish" matches none and the Java call throws.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/Language;", __args);
				// The result reference is handed over with TransferLocalRef, so only native_p0
				// needs deleting in the finally block.
				return global::Java.Lang.Object.GetObject<Com.Abbyy.Mobile.Rtr.Language> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}

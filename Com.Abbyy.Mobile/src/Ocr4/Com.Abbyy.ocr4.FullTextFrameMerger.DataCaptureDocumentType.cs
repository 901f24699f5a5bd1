/*
 * Exposes a Java enum nested in the merger class to C#. Each static property reads one Java enum
 * constant through JNI, and ValueOf and Values call the enum's own static methods. Every member
 * looks up its JNI field or method ID on first use, stores it in a static IntPtr, and reuses it
 * after that, always against the class handle that class_ref takes from _members. Java returns
 * local references, and these are passed to the wrapping helpers with TransferLocalRef so the
 * wrapper takes them over. This class creates no instances itself; every value is a wrapper around
 * an object that already exists in the JVM.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4
{
    public partial class FullTextFrameMerger
    {
        [global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType", DoNotGenerateAcw=true)]
        // Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']"
        public sealed class DataCaptureDocumentType : global::Java.Lang.Enum
        {
            /// <summary>
            /// Binds the JNI class name to this managed type, with $ marking the nested class.
            /// class_ref, the threshold overrides and every lookup below get the Java class handle
            /// from here, so the string must match the Java binary name exactly.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType", typeof (DataCaptureDocumentType));

            /// <summary>
            /// Cached JNI ID of the static field Custom. IntPtr.Zero means the field has not been
            /// looked up yet, because a successful lookup never returns a zero ID.
            /// </summary>
            static IntPtr Custom_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='Custom']"
            [Register ("Custom")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType Custom {
                get {
                    // The lookup runs on the first read only; later reads go straight to fetching
                    // the value. A mistake in the name or descriptor string shows up only when
                    // this getter first runs, because nothing checks it earlier.
                    if (Custom_jfieldId == IntPtr.Zero)
                        Custom_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Custom", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    // Gives back a JNI local reference to the constant. The value is fetched from
                    // the JVM on every read and is never stored in this class.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Custom_jfieldId);
                    // TransferLocalRef passes the local reference to GetObject, which wraps it in
                    // the managed peer and releases the local reference, so callers have nothing
                    // to delete.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Field ID for the Java constant DriverLicense_RU_New. The C# property name drops the
            /// underscores, so any string passed to ValueOf must use the Java spelling, for example
            /// "DriverLicense_RU_New" and not "DriverLicenseRUNew".
            /// </summary>
            static IntPtr DriverLicenseRUNewId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='DriverLicense_RU_New']"
            [Register ("DriverLicense_RU_New")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType DriverLicenseRUNew {
                get {
                    // Same lazy lookup as Custom. The descriptor "L…;" says the field's type is
                    // this enum class itself, which is what makes GetStaticObjectField the right
                    // accessor.
                    if (DriverLicenseRUNewId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Caches the ID of the Java constant FieldsByIndex. The Java name and the C# name
            /// match here, so both the Register attribute and the lookup string use it unchanged.
            /// </summary>
            static IntPtr FieldsByIndex_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='FieldsByIndex']"
            [Register ("FieldsByIndex")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType FieldsByIndex {
                get {
                    if (FieldsByIndex_jfieldId == IntPtr.Zero)
                        FieldsByIndex_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FieldsByIndex", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    // Another JNI round trip on each access. Code that reads this property in a
                    // loop can keep the returned wrapper in a local variable instead.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FieldsByIndex_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The C# name Iban maps to the Java constant IBAN. The difference in case matters for
            /// ValueOf, which needs "IBAN".
            /// </summary>
            static IntPtr Iban_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='IBAN']"
            [Register ("IBAN")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType Iban {
                get {
                    if (Iban_jfieldId == IntPtr.Zero)
                        Iban_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IBAN", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Iban_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The C# name Mrz maps to the Java constant MRZ. If the property is renamed, the
            /// Register attribute and the lookup string must keep "MRZ"; the name of this cache
            /// variable does not matter.
            /// </summary>
            static IntPtr Mrz_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='MRZ']"
            [Register ("MRZ")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType Mrz {
                get {
                    if (Mrz_jfieldId == IntPtr.Zero)
                        Mrz_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Mrz_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// None here is this enum's constant and is a different object from the
            /// DataCaptureFieldTag constant with the same name. Each nested class keeps its own
            /// None_jfieldId because a field ID belongs to one Java class.
            /// </summary>
            static IntPtr None_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='None']"
            [Register ("None")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType None {
                get {
                    // If this check were removed, every read would repeat the name-and-signature
                    // lookup before it could fetch the value.
                    if (None_jfieldId == IntPtr.Zero)
                        None_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "None", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, None_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Field ID for Passport_RU. It has the same get-only pattern as its siblings, because
            /// a Java enum constant cannot be reassigned.
            /// </summary>
            static IntPtr PassportRU_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='Passport_RU']"
            [Register ("Passport_RU")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType PassportRU {
                get {
                    if (PassportRU_jfieldId == IntPtr.Zero)
                        PassportRU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRU_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Caches the lookup of Passport_RU_Bottom; the C# name PassportRUBottom only removes
            /// the underscores.
            /// </summary>
            static IntPtr PassportRUBottom_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='Passport_RU_Bottom']"
            [Register ("Passport_RU_Bottom")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType PassportRUBottom {
                get {
                    if (PassportRUBottom_jfieldId == IntPtr.Zero)
                        PassportRUBottom_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_Bottom", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUBottom_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Caches the lookup of Passport_RU_Top; every ID here stays fixed while the Java class
            /// is loaded, so storing it once is enough.
            /// </summary>
            static IntPtr PassportRUTop_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/field[@name='Passport_RU_Top']"
            [Register ("Passport_RU_Top")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType PassportRUTop {
                get {
                    if (PassportRUTop_jfieldId == IntPtr.Zero)
                        PassportRUTop_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_Top", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUTop_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The Java class handle used by every static field and method lookup in this class. It
            /// comes from _members and is not held in a field of its own here.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Gives the base Java.Lang.Object machinery this type's member table, so instance
            /// calls resolve against this Java class.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            /// <summary>
            /// Reports this binding's Java class to the base class; ThresholdType below reports the
            /// matching managed type.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// The managed type registered with _members, which is DataCaptureDocumentType itself.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps a Java object that already exists. It is internal, so outside code cannot make
            /// new constants; values come from the properties, ValueOf or Values.
            /// </summary>
            internal DataCaptureDocumentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Cached method ID for the Java static valueOf(String). It uses the same
            /// zero-means-not-looked-up rule as the field IDs.
            /// </summary>
            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;", "")]
            public static unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType ValueOf (string p0)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                // Converts the C# string into a Java string and gets a local reference that this
                // method owns.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                // The try/finally frees the string's local reference even when the Java call
                // throws, for example when the name matches no constant.
                try {
                    // valueOf is matched against the Java constant names, so ValueOf("IBAN")
                    // returns the same constant as the Iban property. The result's local reference
                    // is handed to GetObject with TransferLocalRef.
                    global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    // Only the argument string is freed here; ownership of the result reference
                    // already moved to the wrapper.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Cached method ID for the Java static values(), with the descriptor "()[L…;" for a
            /// method that returns an array of this enum.
            /// </summary>
            static IntPtr id_values;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureDocumentType']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;", "")]
            public static unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType[] Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;");
                // values() returns a new Java array of the constants in declaration order.
                // GetArray copies its elements into a managed array of wrappers and releases the
                // array's local reference because of TransferLocalRef.
                return (global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType));
            }

        }
    }
}

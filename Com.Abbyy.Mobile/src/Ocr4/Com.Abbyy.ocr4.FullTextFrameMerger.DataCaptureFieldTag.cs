/*
 * Exposes a second Java enum nested in the merger class, whose constants tag individual data
 * fields, and lets C# code read each constant, look one up by name, or list them all. Every
 * property has a static cache slot for its JNI field ID, which is filled on the first read from
 * class_ref and reused after that. The value is fetched from the JVM on each read, and the
 * returned local reference is handed to GetObject with TransferLocalRef so the wrapper owns it.
 * ValueOf and Values follow the same lookup-once pattern for the Java static methods valueOf and
 * values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4
{
    public partial class FullTextFrameMerger
    {
        [global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag", DoNotGenerateAcw=true)]
        // Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']"
        public sealed class DataCaptureFieldTag : global::Java.Lang.Enum
        {
            /// <summary>
            /// Ties the JNI name of the nested class to this managed type. Every lookup in this
            /// class goes through the class handle this provides, so a wrong name here would break
            /// every member.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag", typeof (DataCaptureFieldTag));

            /// <summary>
            /// Separate from the Custom_jfieldId of DataCaptureDocumentType even though the names
            /// match. The descriptor below names this enum, so the ID cannot be shared between the
            /// two classes.
            /// </summary>
            static IntPtr Custom_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Custom']"
            [Register ("Custom")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag Custom {
                get {
                    // A zero value means the field has not been looked up yet; after the first
                    // read the stored ID is reused.
                    if (Custom_jfieldId == IntPtr.Zero)
                        Custom_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Custom", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Custom_jfieldId);
                    // GetObject wraps the local reference and, because of TransferLocalRef, takes
                    // responsibility for releasing it.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for the Java constant DriverLicense_RU_New_BirthDate. The slot's name,
            /// with its extra Id, is free to change, but the Java string in the lookup must not.
            /// </summary>
            static IntPtr DriverLicenseRUNewBirthDateId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_BirthDate']"
            [Register ("DriverLicense_RU_New_BirthDate")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewBirthDate {
                get {
                    if (DriverLicenseRUNewBirthDateId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewBirthDateId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_BirthDate", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Fetches the constant from the JVM again on every access; this class keeps no
                    // managed copy of it.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewBirthDateId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_BirthPlace, filled on the first read of
            /// DriverLicenseRUNewBirthPlace.
            /// </summary>
            static IntPtr DriverLicenseRUNewBirthPlaceId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_BirthPlace']"
            [Register ("DriverLicense_RU_New_BirthPlace")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewBirthPlace {
                get {
                    // The field name and the "L…;" type descriptor must both match the Java
                    // declaration, or the lookup fails when this getter first runs.
                    if (DriverLicenseRUNewBirthPlaceId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewBirthPlaceId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_BirthPlace", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewBirthPlaceId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_DocumentNumber. The C# name drops the
            /// underscores, so ValueOf needs the underscored Java form.
            /// </summary>
            static IntPtr DriverLicenseRUNewDocumentNumberId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_DocumentNumber']"
            [Register ("DriverLicense_RU_New_DocumentNumber")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewDocumentNumber {
                get {
                    if (DriverLicenseRUNewDocumentNumberId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewDocumentNumberId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_DocumentNumber", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Returns a local reference that is valid only until it is handed to GetObject
                    // on the next line.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewDocumentNumberId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_ExpiryDate, used only by the
            /// DriverLicenseRUNewExpiryDate getter.
            /// </summary>
            static IntPtr DriverLicenseRUNewExpiryDateId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_ExpiryDate']"
            [Register ("DriverLicense_RU_New_ExpiryDate")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewExpiryDate {
                get {
                    // The lookup happens on the first read rather than when the class loads, so an
                    // unused constant never costs a JNI lookup.
                    if (DriverLicenseRUNewExpiryDateId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewExpiryDateId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_ExpiryDate", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewExpiryDateId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_GivenName; like every slot here it is static and
            /// shared by all callers.
            /// </summary>
            static IntPtr DriverLicenseRUNewGivenNameId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_GivenName']"
            [Register ("DriverLicense_RU_New_GivenName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewGivenName {
                get {
                    if (DriverLicenseRUNewGivenNameId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewGivenNameId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_GivenName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewGivenNameId_jfieldId);
                    // TransferLocalRef is needed because the reference came from
                    // GetStaticObjectField. Passing DoNotTransfer instead would leave the local
                    // reference undeleted.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_IssuingDate, read and written only inside the
            /// getter below.
            /// </summary>
            static IntPtr DriverLicenseRUNewIssuingDateId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_IssuingDate']"
            [Register ("DriverLicense_RU_New_IssuingDate")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewIssuingDate {
                get {
                    // The first read fills the slot; every later read reuses the stored ID without
                    // another name lookup.
                    if (DriverLicenseRUNewIssuingDateId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewIssuingDateId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_IssuingDate", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewIssuingDateId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_IssuingPlace; the C# property is
            /// DriverLicenseRUNewIssuingPlace.
            /// </summary>
            static IntPtr DriverLicenseRUNewIssuingPlaceId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_IssuingPlace']"
            [Register ("DriverLicense_RU_New_IssuingPlace")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewIssuingPlace {
                get {
                    if (DriverLicenseRUNewIssuingPlaceId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewIssuingPlaceId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_IssuingPlace", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Reads the static field through class_ref, the handle of this enum's Java
                    // class, not the handle of the outer merger class.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewIssuingPlaceId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_LastName. This is a different field from
            /// Passport_RU_LastName and MRZ_LastName, each of which has its own slot.
            /// </summary>
            static IntPtr DriverLicenseRUNewLastNameId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_LastName']"
            [Register ("DriverLicense_RU_New_LastName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewLastName {
                get {
                    // Same zero check as every other getter; the ID is never cleared once it is
                    // set.
                    if (DriverLicenseRUNewLastNameId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewLastNameId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_LastName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewLastNameId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for DriverLicense_RU_New_RegistrationPlace, the last of the
            /// DriverLicense_RU_New_ constants in this class.
            /// </summary>
            static IntPtr DriverLicenseRUNewRegistrationPlaceId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='DriverLicense_RU_New_RegistrationPlace']"
            [Register ("DriverLicense_RU_New_RegistrationPlace")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag DriverLicenseRUNewRegistrationPlace {
                get {
                    if (DriverLicenseRUNewRegistrationPlaceId_jfieldId == IntPtr.Zero)
                        DriverLicenseRUNewRegistrationPlaceId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DriverLicense_RU_New_RegistrationPlace", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DriverLicenseRUNewRegistrationPlaceId_jfieldId);
                    // Returns the wrapped constant. The property has no setter because Java enum
                    // constants cannot be reassigned.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for the Java constant IBAN, which the C# property exposes as Iban. A name
            /// lookup through ValueOf must pass "IBAN".
            /// </summary>
            static IntPtr Iban_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='IBAN']"
            [Register ("IBAN")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag Iban {
                get {
                    if (Iban_jfieldId == IntPtr.Zero)
                        Iban_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IBAN", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Fetches the IBAN constant of this tag enum, which is a different object from
                    // the IBAN constant of DataCaptureDocumentType.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Iban_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_BirthDate; the C# name MRZBirthDate removes only the underscore.
            /// </summary>
            static IntPtr MRZBirthDateId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_BirthDate']"
            [Register ("MRZ_BirthDate")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZBirthDate {
                get {
                    if (MRZBirthDateId_jfieldId == IntPtr.Zero)
                        MRZBirthDateId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_BirthDate", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Each read crosses into the JVM. Callers that compare many tags can read the
                    // constant once and keep the wrapper.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZBirthDateId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_DocumentNumber, filled on the first read of MRZDocumentNumber.
            /// </summary>
            static IntPtr MRZDocumentNumberId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_DocumentNumber']"
            [Register ("MRZ_DocumentNumber")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZDocumentNumber {
                get {
                    // A wrong string here fails only when this property is first read, so each
                    // getter needs to be run at least once to check it.
                    if (MRZDocumentNumberId_jfieldId == IntPtr.Zero)
                        MRZDocumentNumberId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_DocumentNumber", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZDocumentNumberId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_DocumentSubtype; it is separate from the slot for
            /// MRZ_DocumentType below.
            /// </summary>
            static IntPtr MRZDocumentSubtypeId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_DocumentSubtype']"
            [Register ("MRZ_DocumentSubtype")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZDocumentSubtype {
                get {
                    if (MRZDocumentSubtypeId_jfieldId == IntPtr.Zero)
                        MRZDocumentSubtypeId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_DocumentSubtype", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // The local reference returned here goes to the next line, which wraps and
                    // releases it.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZDocumentSubtypeId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_DocumentType, the Java constant behind the MRZDocumentType
            /// property.
            /// </summary>
            static IntPtr MRZDocumentTypeId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_DocumentType']"
            [Register ("MRZ_DocumentType")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZDocumentType {
                get {
                    // The stored ID stays fixed while the Java class is loaded, which is why
                    // storing it once in a static is enough.
                    if (MRZDocumentTypeId_jfieldId == IntPtr.Zero)
                        MRZDocumentTypeId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_DocumentType", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZDocumentTypeId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_ExpiryDate; the C# name is MRZExpiryDate.
            /// </summary>
            static IntPtr MRZExpiryDateId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_ExpiryDate']"
            [Register ("MRZ_ExpiryDate")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZExpiryDate {
                get {
                    if (MRZExpiryDateId_jfieldId == IntPtr.Zero)
                        MRZExpiryDateId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_ExpiryDate", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Fetches the constant on every access rather than reading a value stored in
                    // C#.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZExpiryDateId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_GivenName. Each constant has its own slot, so looking up one does
            /// not fill the slots of the others.
            /// </summary>
            static IntPtr MRZGivenNameId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_GivenName']"
            [Register ("MRZ_GivenName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZGivenName {
                get {
                    // Checks for the zero "not looked up yet" value before the ID is used.
                    if (MRZGivenNameId_jfieldId == IntPtr.Zero)
                        MRZGivenNameId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_GivenName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZGivenNameId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_IssuingCountry, used only by the MRZIssuingCountry getter.
            /// </summary>
            static IntPtr MRZIssuingCountryId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_IssuingCountry']"
            [Register ("MRZ_IssuingCountry")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZIssuingCountry {
                get {
                    if (MRZIssuingCountryId_jfieldId == IntPtr.Zero)
                        MRZIssuingCountryId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_IssuingCountry", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Reads the constant from the tag enum's Java class through class_ref.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZIssuingCountryId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_LastName; keep the Java spelling in the lookup string if the C#
            /// property is renamed.
            /// </summary>
            static IntPtr MRZLastNameId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_LastName']"
            [Register ("MRZ_LastName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZLastName {
                get {
                    if (MRZLastNameId_jfieldId == IntPtr.Zero)
                        MRZLastNameId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_LastName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Returns a local reference, which the next line turns into a managed wrapper.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZLastNameId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_Nationality, the Java constant behind MRZNationality.
            /// </summary>
            static IntPtr MRZNationalityId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_Nationality']"
            [Register ("MRZ_Nationality")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZNationality {
                get {
                    if (MRZNationalityId_jfieldId == IntPtr.Zero)
                        MRZNationalityId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_Nationality", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // A fresh fetch on every read; nothing here keeps the last value.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZNationalityId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_OptionalData; the C# name MRZOptionalData drops the underscore.
            /// </summary>
            static IntPtr MRZOptionalDataId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_OptionalData']"
            [Register ("MRZ_OptionalData")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZOptionalData {
                get {
                    // The first access pays for the name-and-signature lookup, and later accesses
                    // only fetch the value.
                    if (MRZOptionalDataId_jfieldId == IntPtr.Zero)
                        MRZOptionalDataId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_OptionalData", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZOptionalDataId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_PersonalNumber, filled on the first read of MRZPersonalNumber.
            /// </summary>
            static IntPtr MRZPersonalNumberId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_PersonalNumber']"
            [Register ("MRZ_PersonalNumber")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZPersonalNumber {
                get {
                    if (MRZPersonalNumberId_jfieldId == IntPtr.Zero)
                        MRZPersonalNumberId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_PersonalNumber", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZPersonalNumberId_jfieldId);
                    // Wraps the result with TransferLocalRef, so the local reference is released
                    // after wrapping.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for MRZ_Sex, which is a different constant from Passport_RU_Sex further
            /// down.
            /// </summary>
            static IntPtr MRZSexId_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='MRZ_Sex']"
            [Register ("MRZ_Sex")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag MRZSex {
                get {
                    // Same lazy lookup as the other MRZ_ tags, keyed by the Java field name and
                    // the enum's type descriptor.
                    if (MRZSexId_jfieldId == IntPtr.Zero)
                        MRZSexId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MRZ_Sex", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MRZSexId_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// None_jfieldId here belongs to this nested class only. Its ID points at the None
            /// constant of the tag enum, not of the document-type enum.
            /// </summary>
            static IntPtr None_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='None']"
            [Register ("None")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag None {
                get {
                    if (None_jfieldId == IntPtr.Zero)
                        None_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "None", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Returns the tag enum's None constant as a local reference, which the next
                    // line wraps.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, None_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_DateOfBirth. The C# name keeps the Java word order and
            /// drops the underscores.
            /// </summary>
            static IntPtr PassportRUDateOfBirth_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_DateOfBirth']"
            [Register ("Passport_RU_DateOfBirth")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUDateOfBirth {
                get {
                    // The lookup runs once; the slot is never reset after that.
                    if (PassportRUDateOfBirth_jfieldId == IntPtr.Zero)
                        PassportRUDateOfBirth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_DateOfBirth", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUDateOfBirth_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_DateOfIssue, used only by PassportRUDateOfIssue.
            /// </summary>
            static IntPtr PassportRUDateOfIssue_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_DateOfIssue']"
            [Register ("Passport_RU_DateOfIssue")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUDateOfIssue {
                get {
                    if (PassportRUDateOfIssue_jfieldId == IntPtr.Zero)
                        PassportRUDateOfIssue_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_DateOfIssue", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Fetches the constant from the JVM on each read.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUDateOfIssue_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_DepartmentCode; ValueOf needs the underscored Java name,
            /// not PassportRUDepartmentCode.
            /// </summary>
            static IntPtr PassportRUDepartmentCode_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_DepartmentCode']"
            [Register ("Passport_RU_DepartmentCode")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUDepartmentCode {
                get {
                    // A mismatch in this string and the Java declaration appears only when the
                    // property is first read.
                    if (PassportRUDepartmentCode_jfieldId == IntPtr.Zero)
                        PassportRUDepartmentCode_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_DepartmentCode", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUDepartmentCode_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_FirstName, filled on the first read.
            /// </summary>
            static IntPtr PassportRUFirstName_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_FirstName']"
            [Register ("Passport_RU_FirstName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUFirstName {
                get {
                    if (PassportRUFirstName_jfieldId == IntPtr.Zero)
                        PassportRUFirstName_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_FirstName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUFirstName_jfieldId);
                    // Transfers the local reference to the wrapper, which then owns releasing it.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_IssuedBy, the Java constant behind PassportRUIssuedBy.
            /// </summary>
            static IntPtr PassportRUIssuedBy_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_IssuedBy']"
            [Register ("Passport_RU_IssuedBy")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUIssuedBy {
                get {
                    // Skips the lookup once the slot holds a nonzero ID.
                    if (PassportRUIssuedBy_jfieldId == IntPtr.Zero)
                        PassportRUIssuedBy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_IssuedBy", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUIssuedBy_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_LastName; it is separate from the LastName slots of the
            /// MRZ_ and DriverLicense_RU_New_ tags.
            /// </summary>
            static IntPtr PassportRULastName_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_LastName']"
            [Register ("Passport_RU_LastName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRULastName {
                get {
                    if (PassportRULastName_jfieldId == IntPtr.Zero)
                        PassportRULastName_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_LastName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Reads the static field from class_ref on every access.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRULastName_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_MiddleName; the C# name is PassportRUMiddleName.
            /// </summary>
            static IntPtr PassportRUMiddleName_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_MiddleName']"
            [Register ("Passport_RU_MiddleName")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUMiddleName {
                get {
                    // Looked up on first read with the same enum-typed descriptor as every other
                    // tag.
                    if (PassportRUMiddleName_jfieldId == IntPtr.Zero)
                        PassportRUMiddleName_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_MiddleName", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUMiddleName_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_Number, which is a different constant from
            /// Passport_RU_Series below.
            /// </summary>
            static IntPtr PassportRUNumber_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_Number']"
            [Register ("Passport_RU_Number")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUNumber {
                get {
                    if (PassportRUNumber_jfieldId == IntPtr.Zero)
                        PassportRUNumber_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_Number", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUNumber_jfieldId);
                    // Returns the wrapped constant; there is no setter because the Java field is a
                    // fixed enum constant.
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_PlaceOfBirth, used only by PassportRUPlaceOfBirth.
            /// </summary>
            static IntPtr PassportRUPlaceOfBirth_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_PlaceOfBirth']"
            [Register ("Passport_RU_PlaceOfBirth")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUPlaceOfBirth {
                get {
                    if (PassportRUPlaceOfBirth_jfieldId == IntPtr.Zero)
                        PassportRUPlaceOfBirth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_PlaceOfBirth", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // A new local reference comes back on every read, and each one is released
                    // through TransferLocalRef.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUPlaceOfBirth_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_Series, filled on the first read.
            /// </summary>
            static IntPtr PassportRUSeries_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_Series']"
            [Register ("Passport_RU_Series")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUSeries {
                get {
                    // The Java name "Passport_RU_Series" must be kept here even if the C# property
                    // name changes.
                    if (PassportRUSeries_jfieldId == IntPtr.Zero)
                        PassportRUSeries_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_Series", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUSeries_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cache slot for Passport_RU_Sex, the last constant property in this class.
            /// </summary>
            static IntPtr PassportRUSex_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/field[@name='Passport_RU_Sex']"
            [Register ("Passport_RU_Sex")]
            public static global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag PassportRUSex {
                get {
                    if (PassportRUSex_jfieldId == IntPtr.Zero)
                        PassportRUSex_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Passport_RU_Sex", "Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                    // Fetches the constant from the tag enum's class, not from the document-type
                    // enum.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PassportRUSex_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (__ret, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The Java class handle for the tag enum. It is shared by every static field and
            /// method lookup above and below.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Gives the base class this type's member table, so instance calls such as those
            /// inherited from Java.Lang.Enum resolve against this class.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            /// <summary>
            /// Reports this binding's Java class to the base machinery, paired with the managed
            /// type returned by ThresholdType.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns DataCaptureFieldTag, the type registered in _members.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing Java tag object. It is internal, so outside code gets tags only
            /// from the properties, ValueOf or Values.
            /// </summary>
            internal DataCaptureFieldTag (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Cached method ID for the Java static valueOf(String) of the tag enum, which is
            /// separate from the one in DataCaptureDocumentType.
            /// </summary>
            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;", "")]
            public static unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag ValueOf (string p0)
            {
                if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                    id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                // Makes a Java string from the name and gets a local reference that this method
                // must free.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                // The finally block frees the argument string whether valueOf returns or throws.
                try {
                    // valueOf matches the Java constant names, so ValueOf("MRZ_Sex") gives the
                    // same constant as MRZSex, while "MRZSex" matches no constant.
                    global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag __ret = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
                    return __ret;
                } finally {
                    // Deletes only the argument reference; the result's reference was already
                    // transferred to the wrapper.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Cached method ID for the Java static values(), which returns an array of the tag
            /// constants.
            /// </summary>
            static IntPtr id_values;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger.DataCaptureFieldTag']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;", "")]
            public static unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag[] Values ()
            {
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureFieldTag;");
                // values() returns a new Java array in declaration order. GetArray copies it into
                // a managed array of wrappers and releases the array reference.
                return (global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureFieldTag));
            }

        }
    }
}

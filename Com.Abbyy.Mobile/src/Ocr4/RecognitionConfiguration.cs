/*
 * Exposes a Java recognition-settings object, and the Java enums and integer flag holders nested
 * in it, to C# through JNI. Each nested class keeps its own static _members table, keyed by its
 * JNI class name, and every property, method and constructor resolves its Java member there from a
 * "name.signature" string. Constructors allocate the Java object and bind its handle to the
 * managed peer before any other member is used. Arguments become JNI handles or primitive values,
 * and temporary local references are deleted in finally blocks. Java results are wrapped as
 * managed objects, strings or collections, and the wrapper takes over the returned local
 * reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4 {
	/// <summary>
	/// <para>Settings for recognition of text on image. </para>
	/// </summary>
	/// <java-name>com/abbyy/mobile/ocr4/RecognitionConfiguration</java-name>
	[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration", DoNotGenerateAcw=true)]
	public sealed class RecognitionConfiguration : Java.Lang.Object {
		/// <summary>
		/// Reads the JNI class handle from the shared _members table, so it always names the same
		/// Java class that the member lookups below use. The new modifier hides the base class's
		/// member of the same name, so code inside this type gets this class rather than
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this type's member table, so base-class calls
		/// resolve against this Java class instead of the root Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies the same class handle as class_ref to base-class logic. It comes from _members,
		/// so it cannot drift from the class the method ids are resolved on.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type recorded in _members, which is typeof(RecognitionConfiguration)
		/// as passed when the table is built.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating a new Java object. The
		/// transfer value tells the base class whether it takes over the reference, copies it or
		/// leaves it alone. The runtime uses this form when it has to build a managed peer for a
		/// Java instance.
		/// </summary>
		internal RecognitionConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Static table of Java members for this class. It is created once per process and keyed by
		/// the exact JNI class name. Every __id string in this class is looked up here, so if this
		/// name does not match the Java class, each property and method fails at its first call
		/// rather than at load time.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration", typeof (RecognitionConfiguration));

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe RecognitionConfiguration () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor receives IntPtr.Zero, so Handle is non-zero here only if a Java
			// object was bound to this peer before the body runs. In that case, returning early
			// keeps a second Java instance from being created.
			if (Handle != IntPtr.Zero)
				return;

{
			// Begins creation with the no-argument signature "()V". GetType() is passed rather
			// than the literal class so that the runtime sees the actual managed type being built.
			JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Binds the new Java reference to this peer. TransferLocalRef hands the local
			// reference to the wrapper, so no DeleteLocalRef follows.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes the two-step creation with the same signature and arguments as the start
			// call. SetHandle sits between the two steps, so the peer already owns its handle when
			// the Java side completes.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", "")]
		public unsafe RecognitionConfiguration (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as in the no-argument constructor: a peer that is already bound skips
			// creating the copy.
			if (Handle != IntPtr.Zero)
				return;

{
			// Reserves one argument slot on the stack. No heap allocation is needed, and the slot
			// is released when the constructor returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null source is passed as a zero handle, which JNI sees as Java null; how the Java
			// constructor treats null is decided on the Java side. The cast to Java.Lang.Object
			// reaches the Handle of the source's Java instance.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The signature names the Java class itself as the only parameter. This selects the
			// copy-style constructor over the "()V" one, even though both are registered as
			// ".ctor".
			JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// The same __args block is reused for the finishing step, so both steps see the same
			// source handle.
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", this, __args);
		}
		}

		/// <java-name>
		/// getBarcodeTypes
		/// </java-name>
		public unsafe int BarcodeTypes {
			// Getter for a Java int. The BarcodeType class below holds named int constants for it,
			// several of them single bits, such as Code39 = 1 and Ean13 = 4.
			[Register ("getBarcodeTypes", "()I", "GetGetBarcodeTypesHandler")]
			get  {
				// The id is the Java method name, a dot and its JNI signature; "()I" means no
				// parameters and an int result. _members resolves this string, so renaming either
				// part breaks the lookup.
				const string __id = "getBarcodeTypes.()I";
				// Calls the Java getter on this object's handle with no arguments and returns the
				// jint unchanged as a C# int.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
			// Setter that passes any int straight through. No range or flag check is made on the
			// managed side, so for example Code39 | Ean13 = 5 is sent as 5.
			[Register ("setBarcodeTypes", "(I)V", "GetSetBarcodeTypes_IHandler")]
			set  {
				const string __id = "setBarcodeTypes.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A C# int maps directly to a JNI jint value, so no reference is created and
				// nothing needs releasing afterwards.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getDefaultCodePage
		/// </java-name>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage DefaultCodePage {
			// Reads a Java enum value and wraps it as a CodePage peer.
			[Register ("getDefaultCodePage", "()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;", "GetGetDefaultCodePageHandler")]
			get  {
				const string __id = "getDefaultCodePage.()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;";
				// GetObject wraps the returned local reference and takes ownership through
				// TransferLocalRef. A Java null comes back as a zero handle, and GetObject then
				// returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Setter for the default code page; the value is one of the CodePage enum wrappers.
			[Register ("setDefaultCodePage", "(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;)V", "GetSetDefaultCodePage_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_CodePage_Handler")]
			set  {
				const string __id = "setDefaultCodePage.(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value becomes a zero handle, which means Java null. Otherwise the enum
				// peer's existing handle is passed, and no new reference is made, so there is
				// nothing to delete.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getDetectBarcodeOrientation
		/// </java-name>
		public unsafe bool DetectBarcodeOrientation {
			// Boolean getter; the JNI signature "()Z" denotes a Java boolean result.
			[Register ("getDetectBarcodeOrientation", "()Z", "GetGetDetectBarcodeOrientationHandler")]
			get  {
				const string __id = "getDetectBarcodeOrientation.()Z";
				// Returns the jboolean converted to a C# bool.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
			// Boolean setter; "(Z)V" takes a boolean and returns void.
			[Register ("setDetectBarcodeOrientation", "(Z)V", "GetSetDetectBarcodeOrientation_ZHandler")]
			set  {
				const string __id = "setDetectBarcodeOrientation.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A C# bool is wrapped directly as a jboolean argument slot.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getFindTextCustomSearchRegion
		/// </java-name>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion FindTextCustomSearchRegion {
			// Reads a region object from Java and wraps it as a MocrImageRegion peer. A Java null
			// comes back as null.
			[Register ("getFindTextCustomSearchRegion", "()Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;", "GetGetFindTextCustomSearchRegionHandler")]
			get  {
				const string __id = "getFindTextCustomSearchRegion.()Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;";
				// The Java method id names the layout package type in its return signature, so the
				// managed type given to GetObject must match it.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Setter taking a region from the layout namespace.
			[Register ("setFindTextCustomSearchRegion", "(Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;)V", "GetSetFindTextCustomSearchRegion_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Handler")]
			set  {
				const string __id = "setFindTextCustomSearchRegion.(Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null region is passed as a zero handle, meaning Java null; otherwise the
				// region's own handle is passed without a new reference.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getFindTextExtendedOptions
		/// </java-name>
		public unsafe int FindTextExtendedOptions {
			// Int getter for extended search options; the value is passed back from Java
			// unchanged.
			[Register ("getFindTextExtendedOptions", "()I", "GetGetFindTextExtendedOptionsHandler")]
			get  {
				const string __id = "getFindTextExtendedOptions.()I";
				// Same int-call pattern as BarcodeTypes, resolved through its own __id.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
			// Int setter. No range or flag check is made in managed code before the value reaches
			// Java.
			[Register ("setFindTextExtendedOptions", "(I)V", "GetSetFindTextExtendedOptions_IHandler")]
			set  {
				const string __id = "setFindTextExtendedOptions.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getImageResolution
		/// </java-name>
		public unsafe int ImageResolution {
			// Int getter for the image resolution value held by the Java object.
			[Register ("getImageResolution", "()I", "GetGetImageResolutionHandler")]
			get  {
				const string __id = "getImageResolution.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
			// Int setter. Zero, negative or very large values are all forwarded unchanged; any
			// validation happens only on the Java side.
			[Register ("setImageResolution", "(I)V", "GetSetImageResolution_IHandler")]
			set  {
				const string __id = "setImageResolution.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// isMicrModeEnabled
		/// </java-name>
		public unsafe bool IsMicrModeEnabled {
			// Read-only flag. Within this binding it changes only through EnableMicrMode and
			// DisableMicrMode further down.
			[Register ("isMicrModeEnabled", "()Z", "GetIsMicrModeEnabledHandler")]
			get  {
				const string __id = "isMicrModeEnabled.()Z";
				// Reads the Java boolean on each access; nothing is cached on the managed side, so
				// it reflects the latest enable or disable call.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
		}

		/// <java-name>
		/// getMicrLanguage
		/// </java-name>
		public unsafe global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage MicrLanguage {
			// Read-only view of the language passed as the second argument of EnableMicrMode.
			[Register ("getMicrLanguage", "()Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;", "GetGetMicrLanguageHandler")]
			get  {
				const string __id = "getMicrLanguage.()Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;";
				// The result is typed as the IRecognitionLanguage interface, so GetObject builds
				// an interface-typed wrapper around the returned reference. A Java null gives
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// getMicrPatternsDataFileName
		/// </java-name>
		public unsafe string MicrPatternsDataFileName {
			// Read-only string, presumably the first argument given to EnableMicrMode; this
			// binding offers no setter for it.
			[Register ("getMicrPatternsDataFileName", "()Ljava/lang/String;", "GetGetMicrPatternsDataFileNameHandler")]
			get  {
				const string __id = "getMicrPatternsDataFileName.()Ljava/lang/String;";
				// GetString turns the java.lang.String into a C# string and releases the local
				// reference because of TransferLocalRef. A Java null becomes a C# null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// getProhibitVerticalText
		/// </java-name>
		public unsafe bool ProhibitVerticalText {
			// Boolean getter; like every getter here, it performs one JNI call per read.
			[Register ("getProhibitVerticalText", "()Z", "GetGetProhibitVerticalTextHandler")]
			get  {
				const string __id = "getProhibitVerticalText.()Z";
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
			// Boolean setter that forwards the value to Java as a jboolean.
			[Register ("setProhibitVerticalText", "(Z)V", "GetSetProhibitVerticalText_ZHandler")]
			set  {
				const string __id = "setProhibitVerticalText.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getRecognitionLanguages
		/// </java-name>
		public unsafe global::System.Collections.Generic.ICollection<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage> RecognitionLanguages {
			// The Java getter returns a java.util.Set, which is exposed as an ICollection of
			// RecognitionLanguage.
			[Register ("getRecognitionLanguages", "()Ljava/util/Set;", "GetGetRecognitionLanguagesHandler")]
			get  {
				const string __id = "getRecognitionLanguages.()Ljava/util/Set;";
				// JavaSet.FromJniHandle wraps the returned Java set handle instead of copying its
				// elements into a managed list. Whether edits through the wrapper reach this
				// configuration depends on what the Java getter returned.
				return global::Android.Runtime.JavaSet<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Setter that accepts any managed ICollection and sends it as a java.util.Set.
			[Register ("setRecognitionLanguages", "(Ljava/util/Set;)V", "GetSetRecognitionLanguages_Ljava_util_Set_Handler")]
			set  {
				const string __id = "setRecognitionLanguages.(Ljava/util/Set;)V";
				// ToLocalJniHandle produces a local reference to a Java set holding the elements
				// of value. This is a new reference owned by this method, which is why the finally
				// block below deletes it.
				IntPtr native_value = global::Android.Runtime.JavaSet<global::Com.Abbyy.Mobile.Ocr4.RecognitionLanguage>.ToLocalJniHandle (value);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// The try begins only after the handle exists, so the finally always has a valid
				// local reference to release, even if the Java setter throws.
				try {
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					// Deleting the local reference matters because JNI allows only a limited
					// number of local references per frame. Repeated setter calls on a long-lived
					// thread would otherwise keep them piling up.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>
		/// getUnknownLetter
		/// </java-name>
		public unsafe char UnknownLetter {
			// Char getter; "()C" is a Java char, a single UTF-16 unit, which maps one-to-one to a
			// C# char.
			[Register ("getUnknownLetter", "()C", "GetGetUnknownLetterHandler")]
			get  {
				const string __id = "getUnknownLetter.()C";
				return _members.InstanceMethods.InvokeAbstractCharMethod (__id, this, null);
			}
			// Char setter; the C# char is passed as a jchar with no conversion.
			[Register ("setUnknownLetter", "(C)V", "GetSetUnknownLetter_CHandler")]
			set  {
				const string __id = "setUnknownLetter.(C)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// getUserPatternsDataFileName
		/// </java-name>
		public unsafe string UserPatternsDataFileName {
			// Read-only string property with the same retrieval path as MicrPatternsDataFileName.
			[Register ("getUserPatternsDataFileName", "()Ljava/lang/String;", "GetGetUserPatternsDataFileNameHandler")]
			get  {
				const string __id = "getUserPatternsDataFileName.()Ljava/lang/String;";
				// Converts the Java string and frees its local reference in one call. A missing
				// Java value yields null, not an empty string.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// getUserRecognitionLanguages
		/// </java-name>
		public unsafe global::System.Collections.Generic.ICollection<global::Com.Abbyy.Mobile.Ocr4.UserRecognitionLanguage> UserRecognitionLanguages {
			// Read-only collection. Values are supplied through SetUserRecognitionLanguages, which
			// also takes a string argument.
			[Register ("getUserRecognitionLanguages", "()Ljava/util/Collection;", "GetGetUserRecognitionLanguagesHandler")]
			get  {
				const string __id = "getUserRecognitionLanguages.()Ljava/util/Collection;";
				// JavaCollection wraps a java.util.Collection rather than a Set, so duplicates are
				// not ruled out by the type here, unlike RecognitionLanguages.
				return global::Android.Runtime.JavaCollection<global::Com.Abbyy.Mobile.Ocr4.UserRecognitionLanguage>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// getVerticalEuropeanRotation
		/// </java-name>
		public unsafe int VerticalEuropeanRotation {
			// Int getter for the vertical rotation setting; the value is returned unchanged.
			[Register ("getVerticalEuropeanRotation", "()I", "GetGetVerticalEuropeanRotationHandler")]
			get  {
				const string __id = "getVerticalEuropeanRotation.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
			// Int setter; any int value is forwarded to Java without a managed-side check.
			[Register ("setVerticalEuropeanRotation", "(I)V", "GetSetVerticalEuropeanRotation_IHandler")]
			set  {
				const string __id = "setVerticalEuropeanRotation.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			}
		}

		/// <java-name>
		/// disableMicrMode
		/// </java-name>
		[Register ("disableMicrMode", "()V", "")]
		public unsafe void DisableMicrMode ()
		{
			// Void method with no arguments; the only managed-side effect is the JNI call itself.
			const string __id = "disableMicrMode.()V";
			// Passes null for the arguments because "()V" takes none.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		/// <java-name>
		/// enableMicrMode
		/// </java-name>
		[Register ("enableMicrMode", "(Ljava/lang/String;Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)V", "")]
		public unsafe void EnableMicrMode (string p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage p1)
		{
			// The signature takes a String followed by an IRecognitionLanguage. The order of the
			// __args slots below must match it exactly.
			const string __id = "enableMicrMode.(Ljava/lang/String;Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)V";
			// NewString creates a Java string as a local reference owned by this method; a null p0
			// yields a zero handle. It is released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			// Casting the interface to Java.Lang.Object reaches its Handle. An implementation that
			// does not derive from Java.Lang.Object makes this cast throw InvalidCastException
			// before Java is called. A null p1 is passed as Java null.
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Only the string reference needs cleanup. The language handle belongs to its peer and
			// is borrowed, not created here.
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Runs whether or not the Java call throws, so the string's local reference is
				// never left behind on that path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <java-name>
		/// getFindMultipleAreasMode
		/// </java-name>
		[Register ("getFindMultipleAreasMode", "()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;", "")]
		public unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode GetFindMultipleAreasMode ()
		{
			// Getter written as a method rather than a property. It returns the
			// FindMultipleAreasMode enum value held by Java.
			const string __id = "getFindMultipleAreasMode.()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;";
			// Wraps the returned enum reference, taking ownership of the local reference; a Java
			// null returns null.
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <java-name>
		/// getImageProcessingOptions
		/// </java-name>
		[Register ("getImageProcessingOptions", "()I", "")]
		public unsafe int GetImageProcessingOptions ()
		{
			// Returns the raw int of image processing flags. The ImageProcessingOptions class
			// below names the values, such as Default = 0.
			const string __id = "getImageProcessingOptions.()I";
			// The int comes back as-is, so callers test single flags with a mask. For example, a
			// result of 514 includes DetectPageOrientation (2) and BuildWordsInfo (512), because 2
			// + 512 = 514.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		/// <java-name>
		/// getRecognitionConfidenceLevel
		/// </java-name>
		[Register ("getRecognitionConfidenceLevel", "()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;", "")]
		public unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel GetRecognitionConfidenceLevel ()
		{
			// Getter returning a RecognitionConfidenceLevel enum wrapper.
			const string __id = "getRecognitionConfidenceLevel.()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;";
			// Same wrapping as the other enum getters: TransferLocalRef hands the reference to the
			// wrapper, and a Java null becomes null.
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <java-name>
		/// getRecognitionMode
		/// </java-name>
		[Register ("getRecognitionMode", "()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;", "")]
		public unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode GetRecognitionMode ()
		{
			// Getter returning a RecognitionMode enum wrapper.
			const string __id = "getRecognitionMode.()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;";
			// Wraps the result in the matching managed enum peer type, so the managed type and the
			// signature's return type must agree.
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <java-name>
		/// setFindMultipleAreasMode
		/// </java-name>
		[Register ("setFindMultipleAreasMode", "(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;)V", "")]
		public unsafe void SetFindMultipleAreasMode (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode p0)
		{
			// Setter method, the counterpart of GetFindMultipleAreasMode.
			const string __id = "setFindMultipleAreasMode.(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null p0 becomes Java null; otherwise the enum peer's handle is borrowed for the
			// call, and no local reference needs deleting.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		/// <java-name>
		/// setImageProcessingOptions
		/// </java-name>
		[Register ("setImageProcessingOptions", "(I)V", "")]
		public unsafe void SetImageProcessingOptions (int p0)
		{
			// Sends a flag set as an int, built by OR-ing ImageProcessingOptions constants. For
			// example, DisableDeskew | FindAllText = 1 | 32 = 33.
			const string __id = "setImageProcessingOptions.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int is copied straight into a jint slot. Unknown bits are not filtered out here.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		/// <java-name>
		/// setRecognitionConfidenceLevel
		/// </java-name>
		[Register ("setRecognitionConfidenceLevel", "(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;)V", "")]
		public unsafe void SetRecognitionConfidenceLevel (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel p0)
		{
			// Setter method for the confidence level enum.
			const string __id = "setRecognitionConfidenceLevel.(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null level is passed as Java null; the peer's handle is borrowed, not duplicated.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		/// <java-name>
		/// setRecognitionMode
		/// </java-name>
		[Register ("setRecognitionMode", "(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;)V", "")]
		public unsafe void SetRecognitionMode (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode p0)
		{
			// Setter method for the recognition mode enum.
			const string __id = "setRecognitionMode.(Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null-to-zero mapping as the other enum setters; no cleanup is needed because no
			// new reference is created.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		/// <java-name>
		/// setUserRecognitionLanguages
		/// </java-name>
		[Register ("setUserRecognitionLanguages", "(Ljava/lang/String;Ljava/util/Collection;)V", "")]
		public unsafe void SetUserRecognitionLanguages (string p0, global::System.Collections.Generic.ICollection<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> p1)
		{
			// Takes a String and a java.util.Collection, in that order. The two argument slots
			// below follow the same order.
			const string __id = "setUserRecognitionLanguages.(Ljava/lang/String;Ljava/util/Collection;)V";
			// First local reference: a new Java string, or a zero handle when p0 is null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Second local reference: a Java collection built from p1. It is owned by this method,
			// like the string.
			IntPtr native_p1 = global::Android.Runtime.JavaCollection<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage>.ToLocalJniHandle (p1);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			// Both references already exist when the try begins, so the finally covers both for
			// any outcome of the Java call.
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Frees the string reference.
				JNIEnv.DeleteLocalRef (native_p0);
				// Frees the collection reference. The Java side must keep its own reference if it
				// holds on to the collection after the call.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']"
		[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration$BarcodeType", DoNotGenerateAcw=true)]
		public sealed class BarcodeType : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='ANY1D']"
			[Register ("ANY1D")]
			public const int Any1d = (int) 294879;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='ANY1D_WITH_SUPPLEMENT']"
			[Register ("ANY1D_WITH_SUPPLEMENT")]
			public const int Any1dWithSupplement = (int) 262292;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='AZTEC']"
			[Register ("AZTEC")]
			public const int Aztec = (int) 32768;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='CODABAR']"
			[Register ("CODABAR")]
			public const int Codabar = (int) 64;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='CODE128']"
			[Register ("CODE128")]
			public const int Code128 = (int) 8;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='CODE39']"
			[Register ("CODE39")]
			public const int Code39 = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='CODE93']"
			[Register ("CODE93")]
			public const int Code93 = (int) 2048;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='DATAMATRIX']"
			[Register ("DATAMATRIX")]
			public const int Datamatrix = (int) 65536;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='EAN13']"
			[Register ("EAN13")]
			public const int Ean13 = (int) 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='EAN8']"
			[Register ("EAN8")]
			public const int Ean8 = (int) 16;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='IATA25']"
			[Register ("IATA25")]
			public const int Iata25 = (int) 512;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='INDUSTRIAL25']"
			[Register ("INDUSTRIAL25")]
			public const int Industrial25 = (int) 256;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='INTERLEAVED25']"
			[Register ("INTERLEAVED25")]
			public const int Interleaved25 = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='MATRIX25']"
			[Register ("MATRIX25")]
			public const int Matrix25 = (int) 1024;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='MAXICODE']"
			[Register ("MAXICODE")]
			public const int Maxicode = (int) 524288;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='PATCH']"
			[Register ("PATCH")]
			public const int Patch = (int) 16384;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='PDF417']"
			[Register ("PDF417")]
			public const int Pdf417 = (int) 32;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='POSTNET']"
			[Register ("POSTNET")]
			public const int Postnet = (int) 4096;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='QRCODE']"
			[Register ("QRCODE")]
			public const int Qrcode = (int) 131072;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='SQUARE2D']"
			[Register ("SQUARE2D")]
			public const int Square2d = (int) 753664;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='UCC128']"
			[Register ("UCC128")]
			public const int Ucc128 = (int) 8192;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='UNRECOGNIZED']"
			[Register ("UNRECOGNIZED")]
			public const int Unrecognized = (int) 0;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='UPCA']"
			[Register ("UPCA")]
			public const int Upca = (int) 262144;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/field[@name='UPCE']"
			[Register ("UPCE")]
			public const int Upce = (int) 128;

			/// <summary>
			/// Same class_ref pattern, but read from the BarcodeType table, so it yields the nested
			/// Java class rather than the outer one.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points base-class member lookups at the BarcodeType table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for the nested BarcodeType Java class, taken from its own _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed peer type recorded for BarcodeType.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing BarcodeType Java reference without constructing a new one.
			/// </summary>
			internal BarcodeType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// A separate table for the nested class. The "$" in the JNI name is how Java names
			/// nested classes, so the outer class's table would not resolve these members.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration$BarcodeType", typeof (BarcodeType));
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='BarcodeType']/constructor[@name='RecognitionConfiguration.BarcodeType' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe BarcodeType ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Guard against creating a second Java object when the peer is already bound.
				if (Handle != IntPtr.Zero)
					return;

{
				// Instantiating BarcodeType is possible but not needed to use its constants. They
				// are C# const values, so the compiler inlines them and reading them makes no JNI
				// call.
				JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the two-step creation with the no-argument constructor.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']"
		[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage", DoNotGenerateAcw=true)]
		public sealed class CodePage : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='ARABIC']"
			[Register ("ARABIC")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage Arabic {
				// Every CodePage value is exposed as a static property, not a field. Each read
				// goes to Java again.
				get {
					// Reads the Java static field by its "NAME.Ltype;" key through
					// _members.StaticFields and wraps the result. Nothing is cached, so a loop
					// that reads Arabic a thousand times makes a thousand JNI field reads.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("ARABIC.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='ARABIC_ISO']"
			[Register ("ARABIC_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage ArabicIso {
				get {
					// Same static-field read, keyed by the Java constant name ARABIC_ISO; the
					// managed name is derived from it.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("ARABIC_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='BALTIC_ISO']"
			[Register ("BALTIC_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage BalticIso {
				get {
					// The key string must keep the Java spelling, BALTIC_ISO, not the managed
					// BalticIso, or the field lookup fails.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("BALTIC_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='CYRILLIC']"
			[Register ("CYRILLIC")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage Cyrillic {
				get {
					// Same lookup path for CYRILLIC, wrapped with TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("CYRILLIC.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='CYRILLIC_ISO']"
			[Register ("CYRILLIC_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage CyrillicIso {
				get {
					// Reads CYRILLIC_ISO; the returned reference is handed to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("CYRILLIC_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='EASTERN_EUROPEAN']"
			[Register ("EASTERN_EUROPEAN")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage EasternEuropean {
				get {
					// Reads EASTERN_EUROPEAN; the underscores in the key follow the Java name.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("EASTERN_EUROPEAN.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='EASTERN_EUROPEAN_ISO']"
			[Register ("EASTERN_EUROPEAN_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage EasternEuropeanIso {
				get {
					// Reads EASTERN_EUROPEAN_ISO from the Java class on every access.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("EASTERN_EUROPEAN_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='GREEK_ISO']"
			[Register ("GREEK_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage GreekIso {
				get {
					// Reads GREEK_ISO through the CodePage table.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("GREEK_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='HEBREW_ISO']"
			[Register ("HEBREW_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage HebrewIso {
				get {
					// Reads HEBREW_ISO through the CodePage table.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("HEBREW_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='JAPAN_SJIS']"
			[Register ("JAPAN_SJIS")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage JapanSjis {
				get {
					// Reads JAPAN_SJIS; the field type in the key is the nested CodePage class.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("JAPAN_SJIS.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='LATIN']"
			[Register ("LATIN")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage Latin {
				get {
					// Reads LATIN.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("LATIN.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='LATIN5_ISO']"
			[Register ("LATIN5_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage Latin5Iso {
				get {
					// Reads LATIN5_ISO; the digit in the Java name is kept in the managed name
					// Latin5Iso.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("LATIN5_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='LATIN_ISO']"
			[Register ("LATIN_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage LatinIso {
				get {
					// Reads LATIN_ISO.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("LATIN_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='TURKISH_ISO']"
			[Register ("TURKISH_ISO")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage TurkishIso {
				get {
					// Reads TURKISH_ISO.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("TURKISH_ISO.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='US_MSDOS']"
			[Register ("US_MSDOS")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage UsMsdos {
				get {
					// Reads US_MSDOS.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("US_MSDOS.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/field[@name='UTF8']"
			[Register ("UTF8")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage Utf8 {
				get {
					// Reads UTF8.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (_members.StaticFields.GetObjectValue ("UTF8.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the CodePage Java enum.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Directs base Java.Lang.Enum calls to the CodePage member table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for CodePage, from its own table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed peer type for CodePage.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when a CodePage Java reference has to be wrapped, for example by the GetObject
			/// calls in the properties above.
			/// </summary>
			internal CodePage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// Member table for the nested CodePage enum. Both the static field keys and the static
			/// method ids in this class resolve here.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage", typeof (CodePage));
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;", "")]
			public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage ValueOf (string p0)
			{
				// Creates a Java string local reference from p0, to be freed in the finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				try {
					// Calls the static valueOf. The name must match a Java constant exactly, such
					// as "LATIN_ISO" for LatinIso. Java enums reject an unknown name with
					// IllegalArgumentException and a null name with NullPointerException.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;", __args);
					// Wraps the resulting enum reference before the finally block runs, so the
					// result is built before the string reference is released.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name string on both the success path and the exception path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='CodePage']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;", "")]
			public static unsafe new global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage[] Values ()
			{
				// Static values() takes no arguments and returns a Java array of CodePage.
				const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$CodePage;";
				try {
					// Static call with null arguments; the JNI array comes back as a local
					// reference.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// GetArray copies the Java array into a new managed CodePage[] of peers and
					// takes over the array reference. Java's values() lists constants in
					// declaration order, so the index order follows the Java source.
					return (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage[]) JNIEnv.GetArray (__result.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.CodePage));
				} finally {
				}
			}
			
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='FindMultipleAreasMode']"
		[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode", DoNotGenerateAcw=true)]
		public sealed class FindMultipleAreasMode : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='FindMultipleAreasMode']/field[@name='FMA_All']"
			[Register ("FMA_All")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode FMAAll {
				// Reads the Java static field FMA_All on each access. The managed name FMAAll
				// drops the underscore, but the key keeps it.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode> (_members.StaticFields.GetObjectValue ("FMA_All.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='FindMultipleAreasMode']/field[@name='FMA_Central']"
			[Register ("FMA_Central")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode FMACentral {
				// Reads FMA_Central with the same JNI static-field lookup.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode> (_members.StaticFields.GetObjectValue ("FMA_Central.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='FindMultipleAreasMode']/field[@name='FMA_OneZone']"
			[Register ("FMA_OneZone")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode FMAOneZone {
				// Reads FMA_OneZone; mixed case is kept in the key exactly as Java declares it.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode> (_members.StaticFields.GetObjectValue ("FMA_OneZone.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the FindMultipleAreasMode Java enum.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Directs base-class lookups to this enum's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle taken from the FindMultipleAreasMode table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed peer type for FindMultipleAreasMode.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing enum reference, for example the one returned by
			/// GetFindMultipleAreasMode.
			/// </summary>
			internal FindMultipleAreasMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// Member table for the nested FindMultipleAreasMode enum.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode", typeof (FindMultipleAreasMode));
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='FindMultipleAreasMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;", "")]
			public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode ValueOf (string p0)
			{
				// Local string reference for the constant name; a null p0 gives a zero handle.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				try {
					// Java valueOf expects the Java spelling, such as "FMA_OneZone", not the
					// managed "FMAOneZone".
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;", __args);
					// Wraps the returned constant and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name string whether or not valueOf throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='FindMultipleAreasMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;", "")]
			public static unsafe new global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode[] Values ()
			{
				const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$FindMultipleAreasMode;";
				try {
					// Static values() call on the FindMultipleAreasMode class.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Copies the three-element Java array into a managed array of peers, in Java
					// declaration order.
					return (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode[]) JNIEnv.GetArray (__result.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.FindMultipleAreasMode));
				} finally {
				}
			}
			
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']"
		[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration$ImageProcessingOptions", DoNotGenerateAcw=true)]
		public sealed class ImageProcessingOptions : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='BUILD_WORDS_INFO']"
			[Register ("BUILD_WORDS_INFO")]
			public const int BuildWordsInfo = (int) 512;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='DEFAULT']"
			[Register ("DEFAULT")]
			public const int Default = (int) 0;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='DETECT_PAGE_ORIENTATION']"
			[Register ("DETECT_PAGE_ORIENTATION")]
			public const int DetectPageOrientation = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='DETECT_TEXT_COLOR']"
			[Register ("DETECT_TEXT_COLOR")]
			public const int DetectTextColor = (int) 4096;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='DISABLE_DESKEW']"
			[Register ("DISABLE_DESKEW")]
			public const int DisableDeskew = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='FIND_ALL_TEXT']"
			[Register ("FIND_ALL_TEXT")]
			public const int FindAllText = (int) 32;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='HAS_CJK']"
			[Register ("HAS_CJK")]
			public const int HasCjk = (int) 16;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='IS_EUROPEAN_WITH_SOME_CJK']"
			[Register ("IS_EUROPEAN_WITH_SOME_CJK")]
			public const int IsEuropeanWithSomeCjk = (int) 64;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='PREBUILD_WORDS_INFO']"
			[Register ("PREBUILD_WORDS_INFO")]
			public const int PrebuildWordsInfo = (int) 1024;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='PROHIBIT_VERTICAL_CJK_TEXT']"
			[Register ("PROHIBIT_VERTICAL_CJK_TEXT")]
			public const int ProhibitVerticalCjkText = (int) 128;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/field[@name='USE_OLD_BINARIZATION']"
			[Register ("USE_OLD_BINARIZATION")]
			public const int UseOldBinarization = (int) 2048;

			/// <summary>
			/// Class handle for the nested ImageProcessingOptions Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points base-class member lookups at the ImageProcessingOptions table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for ImageProcessingOptions, from its own table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed peer type for ImageProcessingOptions.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing ImageProcessingOptions reference.
			/// </summary>
			internal ImageProcessingOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// Member table for the flag holder. Its int constants are compiled in, so this table
			/// is used only by the constructor below.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration$ImageProcessingOptions", typeof (ImageProcessingOptions));
			
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='ImageProcessingOptions']/constructor[@name='RecognitionConfiguration.ImageProcessingOptions' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe ImageProcessingOptions ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a Java object if the peer is already bound.
				if (Handle != IntPtr.Zero)
					return;

{
				// Creating an instance is not needed to use the flags, which are plain C#
				// constants passed to SetImageProcessingOptions.
				JniObjectReference __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation with the no-argument Java constructor.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']"
		[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel", DoNotGenerateAcw=true)]
		public sealed class RecognitionConfidenceLevel : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/field[@name='LEVEL0']"
			[Register ("LEVEL0")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel Level0 {
				// Reads LEVEL0. Each access is a new JNI static-field read.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (_members.StaticFields.GetObjectValue ("LEVEL0.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/field[@name='LEVEL1']"
			[Register ("LEVEL1")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel Level1 {
				// Reads LEVEL1 through the same lookup path.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (_members.StaticFields.GetObjectValue ("LEVEL1.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/field[@name='LEVEL2']"
			[Register ("LEVEL2")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel Level2 {
				// Reads LEVEL2.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (_members.StaticFields.GetObjectValue ("LEVEL2.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/field[@name='LEVEL3']"
			[Register ("LEVEL3")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel Level3 {
				// Reads LEVEL3.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (_members.StaticFields.GetObjectValue ("LEVEL3.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/field[@name='LEVEL4']"
			[Register ("LEVEL4")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel Level4 {
				// Reads LEVEL4.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (_members.StaticFields.GetObjectValue ("LEVEL4.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the RecognitionConfidenceLevel Java enum.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Directs base-class lookups to this enum's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle taken from the RecognitionConfidenceLevel table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed peer type for RecognitionConfidenceLevel.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing level reference, such as the one GetRecognitionConfidenceLevel
			/// returns.
			/// </summary>
			internal RecognitionConfidenceLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// Member table for the nested RecognitionConfidenceLevel enum.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel", typeof (RecognitionConfidenceLevel));
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;", "")]
			public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel ValueOf (string p0)
			{
				// Local string reference for the name passed to valueOf.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				try {
					// Looks up a level by its Java name, such as "LEVEL3". Any name outside the
					// declared constants is rejected by Java.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;", __args);
					// Wraps the returned constant and takes over its reference.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name string on every exit path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionConfidenceLevel']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;", "")]
			public static unsafe new global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel[] Values ()
			{
				const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionConfidenceLevel;";
				try {
					// Static values() call with no arguments.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Copies the five level constants into a managed array in declaration order,
					// so index 0 is Level0 and index 4 is Level4.
					return (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel[]) JNIEnv.GetArray (__result.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionConfidenceLevel));
				} finally {
				}
			}
			
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionMode']"
		[Register ("com/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode", DoNotGenerateAcw=true)]
		public sealed class RecognitionMode : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionMode']/field[@name='FAST']"
			[Register ("FAST")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode Fast {
				// Reads FAST. Each access repeats the JNI static-field read.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode> (_members.StaticFields.GetObjectValue ("FAST.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionMode']/field[@name='FULL']"
			[Register ("FULL")]
			public static global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode Full {
				// Reads FULL through the same lookup.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode> (_members.StaticFields.GetObjectValue ("FULL.Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the RecognitionMode Java enum.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Directs base-class lookups to the RecognitionMode table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle taken from the RecognitionMode table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed peer type for RecognitionMode.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing mode reference, such as the one GetRecognitionMode returns.
			/// </summary>
			internal RecognitionMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// Member table for the nested RecognitionMode enum, the last of the nested types.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode", typeof (RecognitionMode));
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;", "")]
			public static unsafe global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode ValueOf (string p0)
			{
				// Local string reference for the mode name; a null p0 becomes Java null, which
				// Java's valueOf rejects.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				try {
					// Expects "FAST" or "FULL", the Java constant names; other names are rejected
					// by Java.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;", __args);
					// Wraps the matching constant and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name string on every exit path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='RecognitionConfiguration']/class[@name='RecognitionMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;", "")]
			public static unsafe new global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode[] Values ()
			{
				const string __id = "values.()[Lcom/abbyy/mobile/ocr4/RecognitionConfiguration$RecognitionMode;";
				try {
					// Static values() call on RecognitionMode.
					JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Copies the two mode constants into a new managed array on each call, so
					// changing the array does not affect later calls.
					return (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode[]) JNIEnv.GetArray (__result.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.RecognitionConfiguration.RecognitionMode));
				} finally {
				}
			}
			
		}
	}
}

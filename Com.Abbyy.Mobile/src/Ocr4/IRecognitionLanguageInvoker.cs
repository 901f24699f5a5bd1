/*
 * Wraps a Java IRecognitionLanguage object that has no managed peer and exposes its five getters
 * as properties. Each property calls through JNI with a method ID resolved lazily against the
 * object's own class. The constructor checks the instance's type and then holds that class as a
 * global reference, which Dispose frees. The static handler and n_ pairs cover the opposite
 * direction: they turn a Java call on a managed implementation into a property read and convert
 * the result back to a JNI value.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Abbyy.Mobile.Ocr4 {
	[global::Android.Runtime.Register ("com/abbyy/mobile/ocr4/IRecognitionLanguage", DoNotGenerateAcw=true)]
	internal class IRecognitionLanguageInvoker : global::Java.Lang.Object, global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage {

		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/abbyy/mobile/ocr4/IRecognitionLanguage", typeof (IRecognitionLanguageInvoker));

		IntPtr class_ref;

		/// <summary>
		/// Class reference of the interface itself, used only by Validate; the per-instance
		/// class_ref holds the object's runtime class instead.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get the result typed as IRecognitionLanguage;
		/// ownership follows the transfer argument as in the base call.
		/// </summary>
		public static new global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor runs, so a handle of another Java type throws
			// InvalidCastException and no wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.abbyy.mobile.ocr4.IRecognitionLanguage"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroed after deletion so a repeated Dispose does not release the same global
			// reference twice; ThresholdClass reads zero from then on.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRecognitionLanguageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only for the current native frame, so
			// it is promoted to a global reference for this wrapper's lifetime and the local is
			// freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getFileName;
#pragma warning disable 0169
		static Delegate GetGetFileNameHandler ()
		{
			// Built on first request and then reused; the static field keeps the delegate
			// reachable while native code can call it.
			if (cb_getFileName == null)
				cb_getFileName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFileName);
			return cb_getFileName;
		}

		static IntPtr n_GetFileName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the managed value and returns it as the JNI
			// result of the call.
			return JNIEnv.NewString (__this.FileName);
		}
#pragma warning restore 0169

		IntPtr id_getFileName;
		public string FileName {
			get {
				// Each id_ field caches its method ID per instance, so only the first read of each
				// property pays for GetMethodID.
				if (id_getFileName == IntPtr.Zero)
					id_getFileName = JNIEnv.GetMethodID (class_ref, "getFileName", "()Ljava/lang/String;");
				// GetString converts the returned Java string and, with TransferLocalRef, releases
				// its local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFileName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_hasDictionary;
#pragma warning disable 0169
		static Delegate GetHasDictionaryHandler ()
		{
			if (cb_hasDictionary == null)
				cb_hasDictionary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasDictionary);
			return cb_hasDictionary;
		}

		static bool n_HasDictionary (IntPtr jnienv, IntPtr native__this)
		{
			// The Java caller owns native__this, so the lookup uses DoNotTransfer and leaves that
			// reference alone.
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasDictionary;
		}
#pragma warning restore 0169

		IntPtr id_hasDictionary;
		public bool HasDictionary {
			get {
				if (id_hasDictionary == IntPtr.Zero)
					id_hasDictionary = JNIEnv.GetMethodID (class_ref, "hasDictionary", "()Z");
				// The descriptor "()Z" has to match the Java method exactly, no arguments and a
				// boolean result, or the lookup fails.
				return JNIEnv.CallBooleanMethod  (Handle, id_hasDictionary);
			}
		}

		static Delegate cb_hasKeywords;
#pragma warning disable 0169
		static Delegate GetHasKeywordsHandler ()
		{
			if (cb_hasKeywords == null)
				cb_hasKeywords = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasKeywords);
			return cb_hasKeywords;
		}

		static bool n_HasKeywords (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasKeywords;
		}
#pragma warning restore 0169

		IntPtr id_hasKeywords;
		public bool HasKeywords {
			get {
				if (id_hasKeywords == IntPtr.Zero)
					id_hasKeywords = JNIEnv.GetMethodID (class_ref, "hasKeywords", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_hasKeywords);
			}
		}

		static Delegate cb_isLanguagesGroup;
#pragma warning disable 0169
		static Delegate GetIsLanguagesGroupHandler ()
		{
			if (cb_isLanguagesGroup == null)
				cb_isLanguagesGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLanguagesGroup);
			return cb_isLanguagesGroup;
		}

		static bool n_IsLanguagesGroup (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLanguagesGroup;
		}
#pragma warning restore 0169

		IntPtr id_isLanguagesGroup;
		public bool IsLanguagesGroup {
			get {
				if (id_isLanguagesGroup == IntPtr.Zero)
					id_isLanguagesGroup = JNIEnv.GetMethodID (class_ref, "isLanguagesGroup", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_isLanguagesGroup);
			}
		}

		static Delegate cb_getLanguageId;
#pragma warning disable 0169
		static Delegate GetGetLanguageIdHandler ()
		{
			if (cb_getLanguageId == null)
				cb_getLanguageId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLanguageId);
			return cb_getLanguageId;
		}

		static int n_GetLanguageId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.IRecognitionLanguage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LanguageId;
		}
#pragma warning restore 0169

		IntPtr id_getLanguageId;
		public int LanguageId {
			get {
				if (id_getLanguageId == IntPtr.Zero)
					id_getLanguageId = JNIEnv.GetMethodID (class_ref, "getLanguageId", "()I");
				// The "()I" descriptor selects the int-returning getter, which is read with
				// CallIntMethod.
				return JNIEnv.CallIntMethod  (Handle, id_getLanguageId);
			}
		}

	}
}

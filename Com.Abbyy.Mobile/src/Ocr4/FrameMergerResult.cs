/*
 * Wraps a Java result object from the frame-merging library so managed code can read its
 * properties: context id, context length, document type, merge status and user frame id. Each
 * property getter calls the matching Java getter through JNI. The static handler and n_ method
 * pairs do the reverse: they let Java code reach managed overrides of those getters. All lookups
 * go through the shared static _members table, which is keyed by the Java class name. The nested
 * MergeConfidenceStatus wraps a Java enum, exposing its constants as static properties plus
 * valueOf and values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult']"
	[Register ("com/abbyy/mobile/ocr4/FrameMergerResult", DoNotGenerateAcw=true)]
	public class FrameMergerResult : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class and member lookup for this Java class; every getter below finds its
		/// Java method here through a "name.signature" string such as "getContextId.()I".
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/FrameMergerResult", typeof (FrameMergerResult));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer type that _members resolves.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the base class dispatch calls against this class's member table instead of the base
		/// Java object's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the base class compares with when it dispatches calls for this
		/// wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; both come from _members so they always describe
		/// the same class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes over the
		/// handle (for example TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected FrameMergerResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for Java-to-managed calls of getContextId, created only on first request and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_getContextId;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on ContextId, so the runtime calls this when it
		/// registers a managed override of the getter with Java.
		/// </summary>
		static Delegate GetGetContextIdHandler ()
		{
			if (cb_getContextId == null)
				cb_getContextId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetContextId);
			return cb_getContextId;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer without taking ownership of native__this,
		/// which stays with the JNI caller, then reads the virtual property so an override runs.
		/// </summary>
		static int n_GetContextId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContextId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getter virtually, so a Java subclass override is honored; "()I" means no
		/// arguments and an int result, read with InvokeVirtualInt32Method.
		/// </summary>
		public virtual unsafe int ContextId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult']/method[@name='getContextId' and count(parameter)=0]"
			[Register ("getContextId", "()I", "GetGetContextIdHandler")]
			get {
				const string __id = "getContextId.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getContextLength;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the ContextId handler: created once, then returned from the cached
		/// field.
		/// </summary>
		static Delegate GetGetContextLengthHandler ()
		{
			if (cb_getContextLength == null)
				cb_getContextLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetContextLength);
			return cb_getContextLength;
		}

		/// <summary>
		/// Java entry point for getContextLength; it resolves the peer without ownership and
		/// returns the int as is.
		/// </summary>
		static int n_GetContextLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContextLength;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes null as the argument list because the Java signature "()I" takes no parameters.
		/// </summary>
		public virtual unsafe int ContextLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult']/method[@name='getContextLength' and count(parameter)=0]"
			[Register ("getContextLength", "()I", "GetGetContextLengthHandler")]
			get {
				const string __id = "getContextLength.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getDataCaptureDocumentType;
#pragma warning disable 0169
		static Delegate GetGetDataCaptureDocumentTypeHandler ()
		{
			if (cb_getDataCaptureDocumentType == null)
				cb_getDataCaptureDocumentType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDataCaptureDocumentType);
			return cb_getDataCaptureDocumentType;
		}

		/// <summary>
		/// Because the result is an object, it must go back to Java as a JNI handle;
		/// ToLocalJniHandle makes a new local reference that the Java caller then owns.
		/// </summary>
		static IntPtr n_GetDataCaptureDocumentType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DataCaptureDocumentType);
		}
#pragma warning restore 0169

		/// <summary>
		/// The returned type is a nested enum wrapper of the full-text merger class, not of this
		/// class.
		/// </summary>
		public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType DataCaptureDocumentType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult']/method[@name='getDataCaptureDocumentType' and count(parameter)=0]"
			[Register ("getDataCaptureDocumentType", "()Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;", "GetGetDataCaptureDocumentTypeHandler")]
			get {
				const string __id = "getDataCaptureDocumentType.()Lcom/abbyy/mobile/ocr4/FullTextFrameMerger$DataCaptureDocumentType;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the wrapper take over the local reference returned by the
				// call, so it is not leaked; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger.DataCaptureDocumentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getStatus;
#pragma warning disable 0169
		static Delegate GetGetStatusHandler ()
		{
			if (cb_getStatus == null)
				cb_getStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatus);
			return cb_getStatus;
		}

		/// <summary>
		/// Same shape as n_GetDataCaptureDocumentType: it hands back a new local handle for Java to
		/// own.
		/// </summary>
		static IntPtr n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Status);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns one of the MergeConfidenceStatus constants below; the Java method decides which
		/// one.
		/// </summary>
		public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus Status {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult']/method[@name='getStatus' and count(parameter)=0]"
			[Register ("getStatus", "()Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;", "GetGetStatusHandler")]
			get {
				const string __id = "getStatus.()Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Takes over the returned local reference, as the other object-returning getters
				// do.
				return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUserFrameId;
#pragma warning disable 0169
		static Delegate GetGetUserFrameIdHandler ()
		{
			if (cb_getUserFrameId == null)
				cb_getUserFrameId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetUserFrameId);
			return cb_getUserFrameId;
		}

		/// <summary>
		/// Java entry point for getUserFrameId; it works like n_GetContextId, but reads
		/// UserFrameId.
		/// </summary>
		static int n_GetUserFrameId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UserFrameId;
		}
#pragma warning restore 0169

		/// <summary>
		/// Plain int getter through the same virtual JNI call used by ContextId and ContextLength.
		/// </summary>
		public virtual unsafe int UserFrameId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult']/method[@name='getUserFrameId' and count(parameter)=0]"
			[Register ("getUserFrameId", "()I", "GetGetUserFrameIdHandler")]
			get {
				const string __id = "getUserFrameId.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']"
		[Register ("com/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus", DoNotGenerateAcw=true)]
		public sealed class MergeConfidenceStatus : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/field[@name='MCS_Available']"
			[Register ("MCS_Available")]
			public static global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus MCSAvailable {
				// Reads the Java static field on every access, with no managed caching; the Java
				// field name keeps its underscore, MCS_Available, unlike the property name.
				get {
					const string __id = "MCS_Available.Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
					// The id pairs the field name with its type signature, so the lookup finds
					// this exact static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/field[@name='MCS_NotReady']"
			[Register ("MCS_NotReady")]
			public static global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus MCSNotReady {
				// Same lookup as MCSAvailable but for MCS_NotReady; it makes a fresh JNI read each
				// time.
				get {
					const string __id = "MCS_NotReady.Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/field[@name='MCS_Stable']"
			[Register ("MCS_Stable")]
			public static global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus MCSStable {
				// Returns the Java MCS_Stable constant; the same constant comes back from
				// ValueOf("MCS_Stable").
				get {
					const string __id = "MCS_Stable.Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/field[@name='MCS_Tentative']"
			[Register ("MCS_Tentative")]
			public static global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus MCSTentative {
				// Reads MCS_Tentative; the returned local reference is taken over, as in the other
				// constants.
				get {
					const string __id = "MCS_Tentative.Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/field[@name='MCS_TentativeStable']"
			[Register ("MCS_TentativeStable")]
			public static global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus MCSTentativeStable {
				// Reads MCS_TentativeStable, a separate constant from both MCS_Tentative and
				// MCS_Stable.
				get {
					const string __id = "MCS_TentativeStable.Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/field[@name='MCS_Verified']"
			[Register ("MCS_Verified")]
			public static global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus MCSVerified {
				// Reads MCS_Verified with the same field-read pattern.
				get {
					const string __id = "MCS_Verified.Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Separate member table for the enum class; it is declared after the constant
			/// properties but works because they reach it through this static field.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus", typeof (MergeConfidenceStatus));

			/// <summary>
			/// JNI class handle of the Java enum, not of the outer result class.
			/// </summary>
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
			/// Internal, so outside code cannot construct values; instances come from the static
			/// properties, ValueOf or Values.
			/// </summary>
			internal MergeConfidenceStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;", "")]
			public static unsafe global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus ValueOf (string p0)
			{
				// Makes a local Java string reference; the finally block deletes it even when the
				// Java call throws.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					// One stack slot holds the single string argument for the static call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java enum valueOf matches the exact constant name, for example
					// "MCS_Verified", not "MCSVerified"; an unknown name raises a Java exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the argument string; the result's reference was already handed to
					// GetObject.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FrameMergerResult.MergeConfidenceStatus']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;", "")]
			public static unsafe global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus[] Values ()
			{
				// Java values() returns the constants in Java declaration order, which need not
				// match the order of the properties above.
				const string __id = "values.()[Lcom/abbyy/mobile/ocr4/FrameMergerResult$MergeConfidenceStatus;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed array of wrappers and takes over
				// the returned local reference.
				return (global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Abbyy.Mobile.Ocr4.FrameMergerResult.MergeConfidenceStatus));
			}

		}
	}
}

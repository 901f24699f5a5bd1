/*
 * Wraps a Java merger object so C# code can call its addFrame, getResult, getResultAsAreasOnPhoto
 * and close methods over JNI. Each outgoing call builds a method key from the name and JNI
 * signature and invokes it virtually on the Java peer through _members. Each method also has a
 * static n_ callback and a connector that creates and caches a delegate. When Java calls the
 * method on an object whose managed subclass overrides it, control comes back into the C#
 * override. Frames are passed either as a MocrLayout or as a MocrTextAreasOnPhoto, each with an
 * int, and both getters return FullTextFrameMergerResult.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4
{
    [global::Android.Runtime.Register("com/abbyy/mobile/ocr4/FullTextFrameMerger", DoNotGenerateAcw=true)]
    // Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger']"
    public partial class FullTextFrameMerger : global::Com.Abbyy.Mobile.Ocr4.RecognitionContextHolderImpl
    {
        /// <summary>
        /// Member table for the Java class of the merger. Instance method IDs are resolved and kept
        /// here from the "name.signature" keys used below.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/ocr4/FullTextFrameMerger", typeof (FullTextFrameMerger));

        /// <summary>
        /// Java class handle of the merger, taken from _members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Reports this binding's Java class to the base machinery, paired with ThresholdType,
        /// which reports the managed type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java merger from a raw handle. It is protected, so only subclasses and
        /// the runtime's activation path use it.
        /// </summary>
        protected FullTextFrameMerger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Delegate for Java-to-C# calls of getResult. It stays null until GetGetResultHandler
        /// first runs.
        /// </summary>
        static Delegate cb_getResult;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on Result. The runtime calls it to get the delegate that
        /// connects a managed override of Result to the Java method.
        /// </summary>
        static Delegate GetGetResultHandler ()
        {
            if (cb_getResult == null)
                cb_getResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResult);
            return cb_getResult;
        }

        /// <summary>
        /// Runs when Java calls getResult on an object whose managed type overrides Result.
        /// </summary>
        static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the JNI caller still owns native__this; this code only
            // looks up the managed peer.
            global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the possibly overridden Result and gives Java a new local reference to the
            // returned object.
            return JNIEnv.ToLocalJniHandle (__this.Result);
        }
#pragma warning restore 0169

        /// <summary>
        /// Virtual so that a subclass can override it; the Register attribute ties such an override
        /// back to Java's getResult through GetGetResultHandler.
        /// </summary>
        public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult Result {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger']/method[@name='getResult' and count(parameter)=0]"
            [Register ("getResult", "()Lcom/abbyy/mobile/ocr4/FullTextFrameMergerResult;", "GetGetResultHandler")]
            get {
                const string __id = "getResult.()Lcom/abbyy/mobile/ocr4/FullTextFrameMergerResult;";
                // Looks up the method ID from the key on first use and calls it with no arguments,
                // so null is passed for the argument list.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // The returned local reference is wrapped and released through TransferLocalRef.
                return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getResultAsAreasOnPhoto;
#pragma warning disable 0169
        /// <summary>
        /// Connector for ResultAsAreasOnPhoto; it follows the same lazy, cached-delegate pattern as
        /// GetGetResultHandler.
        /// </summary>
        static Delegate GetGetResultAsAreasOnPhotoHandler ()
        {
            if (cb_getResultAsAreasOnPhoto == null)
                cb_getResultAsAreasOnPhoto = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResultAsAreasOnPhoto);
            return cb_getResultAsAreasOnPhoto;
        }

        static IntPtr n_GetResultAsAreasOnPhoto (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the managed property, which may be overridden, and returns a new local handle
            // to Java.
            return JNIEnv.ToLocalJniHandle (__this.ResultAsAreasOnPhoto);
        }
#pragma warning restore 0169

        public virtual unsafe global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult ResultAsAreasOnPhoto {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger']/method[@name='getResultAsAreasOnPhoto' and count(parameter)=0]"
            [Register ("getResultAsAreasOnPhoto", "()Lcom/abbyy/mobile/ocr4/FullTextFrameMergerResult;", "GetGetResultAsAreasOnPhotoHandler")]
            get {
                const string __id = "getResultAsAreasOnPhoto.()Lcom/abbyy/mobile/ocr4/FullTextFrameMergerResult;";
                // Invokes Java's getResultAsAreasOnPhoto, which is a separate method from
                // getResult although both have the same return type.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMergerResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_I;
#pragma warning disable 0169
        /// <summary>
        /// Connector for the MocrLayout overload of AddFrame. The signature suffix in its name
        /// keeps it apart from the overload that takes MocrTextAreasOnPhoto.
        /// </summary>
        static Delegate GetAddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_IHandler ()
        {
            if (cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_I == null)
                cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_I);
            return cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_I;
        }

        static void n_AddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the frame argument without taking ownership, because the JNI caller still owns
            // native_p0.
            global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout> (native_p0, JniHandleOwnership.DoNotTransfer);
            // C# overload resolution on the wrapped argument's type picks the MocrLayout overload.
            __this.AddFrame (p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger']/method[@name='addFrame' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.layout.MocrLayout'] and parameter[2][@type='int']]"
        [Register ("addFrame", "(Lcom/abbyy/mobile/ocr4/layout/MocrLayout;I)V", "GetAddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrLayout_IHandler")]
        public virtual unsafe void AddFrame (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout p0, int p1)
        {
            const string __id = "addFrame.(Lcom/abbyy/mobile/ocr4/layout/MocrLayout;I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null frame is passed as a zero handle, which Java receives as null.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
            __args [1] = new JniArgumentValue (p1);
            // A void virtual call: nothing is returned, and the Java method decides what to do
            // with the frame and the int.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        static Delegate cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_I;
#pragma warning disable 0169
        static Delegate GetAddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_IHandler ()
        {
            // Builds the delegate for the MocrTextAreasOnPhoto overload once and stores it for
            // later registrations.
            if (cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_I == null)
                cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_AddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_I);
            return cb_addFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_I;
        }

        static void n_AddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the MocrTextAreasOnPhoto argument with DoNotTransfer, because its reference
            // belongs to the JNI caller.
            global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p0 = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddFrame (p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger']/method[@name='addFrame' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.layout.MocrTextAreasOnPhoto'] and parameter[2][@type='int']]"
        [Register ("addFrame", "(Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;I)V", "GetAddFrame_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_IHandler")]
        public virtual unsafe void AddFrame (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p0, int p1)
        {
            // This key differs from the other AddFrame only in the first parameter's type, and
            // that is enough for JNI to tell the two addFrame methods apart.
            const string __id = "addFrame.(Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // As in the other overload, null becomes a zero handle rather than causing an
            // exception in C#.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
            __args [1] = new JniArgumentValue (p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        static Delegate cb_close;
        /// <summary>
        /// Connector named in the Register attribute on Close, so a managed override of Close
        /// receives close calls that come from Java.
        /// </summary>
        static Delegate GetCloseHandler ()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
            return cb_close;
        }

        static void n_Close (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger __this = global::Java.Lang.Object.GetObject<global::Com.Abbyy.Mobile.Ocr4.FullTextFrameMerger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the managed Close virtually, so a subclass override runs.
            __this.Close ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/class[@name='FullTextFrameMerger']/method[@name='close' and count(parameter)=0]"
        [Register ("close", "()V", "GetCloseHandler")]
        public override unsafe void Close ()
        {
            // Overrides the base Close so the call is dispatched to this class's Java close() by
            // its own key and member table.
            const string __id = "close.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

    }
}

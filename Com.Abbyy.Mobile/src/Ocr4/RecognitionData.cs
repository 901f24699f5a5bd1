/*
 * Binds the Java class RecognitionData and its nested abstract RecognitionDataLoader to .NET
 * through JNI, so C# code can create, load and destroy recognition data and can subclass the
 * loader. Calls from C# go out through a shared _members table, which looks up each Java method by
 * a name-and-signature key and takes its arguments from a stack-allocated JniArgumentValue array.
 * Calls from Java come in through the static n_ methods. The Register attribute on each virtual or
 * abstract member names a Get…Handler method, which builds and caches a delegate to the matching
 * n_ method; that method wraps the raw handles as managed objects and dispatches to the override.
 * RecognitionDataLoaderInvoker is the concrete type used when a Java loader instance with no
 * managed subclass has to be wrapped, and it forwards each abstract call back to Java.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

#nullable enable
namespace Com.Abbyy.Mobile.Ocr4
{
    /// <summary>
    /// Recognition data with dictionaries, keywords, and patterns.
    /// </summary>
    [Register("com/abbyy/mobile/ocr4/RecognitionData", DoNotGenerateAcw = true)]
    public class RecognitionData : Java.Lang.Object
    {
        /// <summary>
        /// Caches the JNI class reference and method IDs for the Java RecognitionData class. Every
        /// outgoing call below finds its target here by a "name.signature" key, so a key that does
        /// not match the Java method exactly only shows up when that call first runs.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/abbyy/mobile/ocr4/RecognitionData", typeof(RecognitionData));

        /// <summary>
        /// Each delegate is handed to the Java runtime for its matching n_ method. It starts null,
        /// is built on the first request through its Get…Handler, and is then reused for every
        /// later request.
        /// </summary>
        static Delegate? cb_destroy;
        static Delegate? cb_loadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        static Delegate? cb_loadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        static Delegate? cb_loadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        static Delegate? cb_loadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;

        /// <summary>
        /// Raw JNI handle of the Java class held by _members.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, tells the base Java.Lang.Object which Java class and
        /// managed type this wrapper binds exactly. The runtime uses this to tell a plain wrapper
        /// apart from a managed subclass when it chooses how to dispatch a call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists. transfer says whether this wrapper takes
        /// ownership of the given reference or leaves it with the caller.
        /// </summary>
        protected RecognitionData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Passing IntPtr.Zero to the base leaves the creation of the Java object to the body
        /// below.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe RecognitionData() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already set when the Java side created the object first and is only
            // attaching this managed peer, so a second Java instance must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() rather than typeof(RecognitionData) lets a managed subclass get an
            // instance of its own Java counterpart. SetHandle sits between Start and Finish so
            // this wrapper already owns the reference when the Java no-argument constructor
            // completes.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Named by the Register attribute on Destroy. The runtime asks for this delegate when it
        /// connects a managed override of Destroy to the Java method.
        /// </summary>
        static Delegate GetDestroyHandler()
        {
            if (cb_destroy == null)
                cb_destroy = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_Destroy));
            return cb_destroy;
        }

        /// <summary>
        /// Entry point for Java calling destroy() on an object that has a managed override.
        /// native__this is borrowed from the caller (DoNotTransfer) and mapped to its existing
        /// managed wrapper, and the virtual call then runs the override.
        /// </summary>
        static void n_Destroy(IntPtr jnienv, IntPtr native__this)
        {
            RecognitionData __this = Java.Lang.Object.GetObject<RecognitionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Destroy();
        }

        [Register("destroy", "()V", "GetDestroyHandler")]
        public virtual unsafe void Destroy()
        {
            // For a plain RecognitionData this is an ordinary virtual Java call. When a managed
            // subclass calls base.Destroy(), the runtime calls the Java method non-virtually
            // instead, so the call does not loop back into the override.
            _members.InstanceMethods.InvokeVirtualVoidMethod("destroy.()V", this, null);
        }

        /// <summary>
        /// Same lazy, cached delegate as GetDestroyHandler, with two more handle parameters for the
        /// context and the configuration.
        /// </summary>
        static Delegate GetLoadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler()
        {
            if (cb_loadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ == null)
                cb_loadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_LoadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_));
            return cb_loadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        }

        static void n_LoadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            // Every handle arrives borrowed and is wrapped without taking ownership. A Java null
            // arrives as IntPtr.Zero and reaches the override as a null argument.
            RecognitionData __this = Java.Lang.Object.GetObject<RecognitionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            RecognitionContext context = Java.Lang.Object.GetObject<RecognitionContext>(native_p0, JniHandleOwnership.DoNotTransfer);
            RecognitionConfiguration configuration = Java.Lang.Object.GetObject<RecognitionConfiguration>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LoadDictionaries(context, configuration);
        }

        [Register("loadDictionaries", "(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", "GetLoadDictionaries_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler")]
        public virtual unsafe void LoadDictionaries(RecognitionContext? p0, RecognitionConfiguration? p1)
        {
            // Two-slot argument block on the stack, one slot per Java parameter, valid only for
            // the duration of this call.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            // A null p0 or p1 is sent as a null Java reference; whether that is accepted is up to
            // the Java method.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            // The key must match the Java declaration exactly: the method name, both parameter
            // class descriptors, and V for a void return.
            _members.InstanceMethods.InvokeVirtualVoidMethod("loadDictionaries.(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", this, __args);
        }

        /// <summary>
        /// Handler for loadFindTextData, built and cached the same way as the loadDictionaries one.
        /// </summary>
        static Delegate GetLoadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler()
        {
            if (cb_loadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ == null)
                cb_loadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_LoadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_));
            return cb_loadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        }

        static void n_LoadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            // Same unwrapping as n_LoadDictionaries; only the managed method it dispatches to
            // differs.
            RecognitionData __this = Java.Lang.Object.GetObject<RecognitionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            RecognitionContext context = Java.Lang.Object.GetObject<RecognitionContext>(native_p0, JniHandleOwnership.DoNotTransfer);
            RecognitionConfiguration configuration = Java.Lang.Object.GetObject<RecognitionConfiguration>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LoadFindTextData(context, configuration);
        }

        [Register("loadFindTextData", "(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", "GetLoadFindTextData_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler")]
        public virtual unsafe void LoadFindTextData(RecognitionContext? p0, RecognitionConfiguration? p1)
        {
            // Same marshalling as LoadDictionaries, with nulls sent as Java nulls; only the Java
            // method named in the key differs.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("loadFindTextData.(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", this, __args);
        }

        /// <summary>
        /// Handler for loadKeywords, built and cached once and then reused.
        /// </summary>
        static Delegate GetLoadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler()
        {
            if (cb_loadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ == null)
                cb_loadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_LoadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_));
            return cb_loadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        }

        static void n_LoadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            // Borrowed handles are wrapped and passed to the virtual LoadKeywords, so a managed
            // override receives Java's call.
            RecognitionData __this = Java.Lang.Object.GetObject<RecognitionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            RecognitionContext context = Java.Lang.Object.GetObject<RecognitionContext>(native_p0, JniHandleOwnership.DoNotTransfer);
            RecognitionConfiguration configuration = Java.Lang.Object.GetObject<RecognitionConfiguration>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LoadKeywords(context, configuration);
        }

        [Register("loadKeywords", "(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", "GetLoadKeywords_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler")]
        public virtual unsafe void LoadKeywords(RecognitionContext? p0, RecognitionConfiguration? p1)
        {
            // Same two-argument marshalling as the other Load methods.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("loadKeywords.(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", this, __args);
        }

        /// <summary>
        /// Handler for loadPatterns, following the same lazy, cached pattern.
        /// </summary>
        static Delegate GetLoadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler()
        {
            if (cb_loadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ == null)
                cb_loadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_LoadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_));
            return cb_loadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_;
        }

        static void n_LoadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            // Wraps the borrowed handles and forwards them to the virtual LoadPatterns.
            RecognitionData __this = Java.Lang.Object.GetObject<RecognitionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            RecognitionContext context = Java.Lang.Object.GetObject<RecognitionContext>(native_p0, JniHandleOwnership.DoNotTransfer);
            RecognitionConfiguration configuration = Java.Lang.Object.GetObject<RecognitionConfiguration>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LoadPatterns(context, configuration);
        }

        [Register("loadPatterns", "(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", "GetLoadPatterns_Lcom_abbyy_mobile_ocr4_RecognitionContext_Lcom_abbyy_mobile_ocr4_RecognitionConfiguration_Handler")]
        public virtual unsafe void LoadPatterns(RecognitionContext? p0, RecognitionConfiguration? p1)
        {
            // Same two-argument marshalling; the Java method decides what happens with a null
            // context or configuration.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("loadPatterns.(Lcom/abbyy/mobile/ocr4/RecognitionContext;Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;)V", this, __args);
        }

        /// <summary>
        /// Base class for loading recognition data.
        /// </summary>
        [Register("com/abbyy/mobile/ocr4/RecognitionData$RecognitionDataLoader", DoNotGenerateAcw = true)]
        public abstract class RecognitionDataLoader : Java.Lang.Object
        {
            /// <summary>
            /// Separate member table for the nested Java class. Its JNI name uses $ to mark the
            /// class as nested inside RecognitionData.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/abbyy/mobile/ocr4/RecognitionData$RecognitionDataLoader", typeof(RecognitionDataLoader));

            /// <summary>
            /// Callback delegates, one for each member Java can call back into. Each is filled by
            /// its Get…Handler on first use.
            /// </summary>
            static Delegate? cb_getDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_;
            static Delegate? cb_hasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_;
            static Delegate? cb_mapLanguagesSet_Ljava_util_Set_;
            static Delegate? cb_nativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJ;

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// The only constructor this class declares; it takes an existing Java reference and
            /// the ownership to apply to it.
            /// </summary>
            protected RecognitionDataLoader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            static Delegate GetGetDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_Handler()
            {
                if (cb_getDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_ == null)
                    cb_getDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_GetDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_));
                return cb_getDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_;
            }

            static IntPtr n_GetDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // Both handles are borrowed from the Java caller, so neither wrapper takes
                // ownership of them.
                RecognitionDataLoader __this = Java.Lang.Object.GetObject<RecognitionDataLoader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                IRecognitionLanguage language = Java.Lang.Object.GetObject<IRecognitionLanguage>(native_p0, JniHandleOwnership.DoNotTransfer);
                // The DataArray returned by the override becomes a new local reference, which Java
                // receives as the return value; a null result goes back as a Java null.
                return JNIEnv.ToLocalJniHandle(__this.GetDataArray(language));
            }

            /// <summary>
            /// A managed subclass must implement this. Java calls reach it through n_GetDataArray.
            /// </summary>
            [Register("getDataArray", "(Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)Lcom/abbyy/mobile/ocr4/DataArray;", "GetGetDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_Handler")]
            public abstract DataArray GetDataArray(IRecognitionLanguage? p0);

            static Delegate GetHasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_Handler()
            {
                if (cb_hasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_ == null)
                    cb_hasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_HasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_));
                return cb_hasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_;
            }

            static bool n_HasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // The language handle is borrowed, and the override's bool is returned straight to
                // Java as the JNI boolean.
                RecognitionDataLoader __this = Java.Lang.Object.GetObject<RecognitionDataLoader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                IRecognitionLanguage language = Java.Lang.Object.GetObject<IRecognitionLanguage>(native_p0, JniHandleOwnership.DoNotTransfer);
                return __this.HasData(language);
            }

            [Register("hasData", "(Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)Z", "GetHasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_Handler")]
            public abstract bool HasData(IRecognitionLanguage? p0);

            static Delegate GetMapLanguagesSet_Ljava_util_Set_Handler()
            {
                if (cb_mapLanguagesSet_Ljava_util_Set_ == null)
                    cb_mapLanguagesSet_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_MapLanguagesSet_Ljava_util_Set_));
                return cb_mapLanguagesSet_Ljava_util_Set_;
            }

            static IntPtr n_MapLanguagesSet_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // The incoming Java set is wrapped as a managed collection without taking
                // ownership of its handle.
                RecognitionDataLoader __this = Java.Lang.Object.GetObject<RecognitionDataLoader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                ICollection<IRecognitionLanguage> languages = JavaSet<IRecognitionLanguage>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                // The override's result is converted back into a local Java set reference for the
                // Java caller.
                return JavaSet<IRecognitionLanguage>.ToLocalJniHandle(__this.MapLanguagesSet(languages));
            }

            [Register("mapLanguagesSet", "(Ljava/util/Set;)Ljava/util/Set;", "GetMapLanguagesSet_Ljava_util_Set_Handler")]
            public virtual unsafe ICollection<IRecognitionLanguage> MapLanguagesSet(ICollection<IRecognitionLanguage>? p0)
            {
                // The argument becomes a local Java set reference before the call. The finally
                // block deletes that reference whether the call returns or throws.
                IntPtr native_p0 = JavaSet<IRecognitionLanguage>.ToLocalJniHandle(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("mapLanguagesSet.(Ljava/util/Set;)Ljava/util/Set;", this, __args);
                    // TransferLocalRef hands the result's local reference to the returned wrapper,
                    // which then owns it.
                    return JavaSet<IRecognitionLanguage>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            static Delegate GetNativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJHandler()
            {
                if (cb_nativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJ == null)
                    cb_nativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>(n_NativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJ));
                return cb_nativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJ;
            }

            static bool n_NativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJ(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                // The object and the context are borrowed references from the Java caller.
                RecognitionDataLoader __this = Java.Lang.Object.GetObject<RecognitionDataLoader>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                RecognitionContext context = Java.Lang.Object.GetObject<RecognitionContext>(native_p0, JniHandleOwnership.DoNotTransfer);
                // Copies the Java long[] into a new managed array, because the override works on a
                // .NET array.
                long[] dataArrays = (long[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(long));
                bool result = __this.NativeSetDataArrays(context, dataArrays);
                // Writes the managed array back into the Java array afterwards, so changes the
                // override made to elements reach the Java caller. For example, if Java passes {0,
                // 0} and the override sets p1[1] = 42, the Java array reads {0, 42} on return. A
                // null array skips the copy.
                if (dataArrays != null)
                    JNIEnv.CopyArray(dataArrays, native_p1);
                return result;
            }

            [Register("nativeSetDataArrays", "(Lcom/abbyy/mobile/ocr4/RecognitionContext;[J)Z", "GetNativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJHandler")]
            public abstract bool NativeSetDataArrays(RecognitionContext? p0, long[]? p1);
        }

        /// <summary>
        /// Concrete type used to wrap a Java loader whose class has no managed subclass, because
        /// RecognitionDataLoader itself is abstract. Each override forwards to the Java
        /// implementation, and MapLanguagesSet is inherited because the base version already calls
        /// Java.
        /// </summary>
        [Register("com/abbyy/mobile/ocr4/RecognitionData$RecognitionDataLoader", DoNotGenerateAcw = true)]
        internal class RecognitionDataLoaderInvoker : RecognitionDataLoader
        {
            /// <summary>
            /// Keyed to the invoker type rather than to the abstract base, and ThresholdType below
            /// reports the same type.
            /// </summary>
            internal static readonly JniPeerMembers _members = new JniPeerMembers("com/abbyy/mobile/ocr4/RecognitionData$RecognitionDataLoader", typeof(RecognitionDataLoaderInvoker));

            /// <summary>
            /// Public so the runtime can construct it from a raw handle.
            /// </summary>
            public RecognitionDataLoaderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
            {
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            [Register("getDataArray", "(Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)Lcom/abbyy/mobile/ocr4/DataArray;", "GetGetDataArray_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_Handler")]
            public override unsafe DataArray GetDataArray(IRecognitionLanguage? p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                // InvokeAbstractObjectMethod always dispatches virtually, reaching whichever Java
                // class implements getDataArray. The result's local reference is handed to the
                // returned wrapper.
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getDataArray.(Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)Lcom/abbyy/mobile/ocr4/DataArray;", this, __args);
                return Java.Lang.Object.GetObject<DataArray>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("hasData", "(Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)Z", "GetHasData_Lcom_abbyy_mobile_ocr4_IRecognitionLanguage_Handler")]
            public override unsafe bool HasData(IRecognitionLanguage? p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null language is sent as a Java null, and the Java boolean comes back as the
                // return value.
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                return _members.InstanceMethods.InvokeAbstractBooleanMethod("hasData.(Lcom/abbyy/mobile/ocr4/IRecognitionLanguage;)Z", this, __args);
            }

            [Register("nativeSetDataArrays", "(Lcom/abbyy/mobile/ocr4/RecognitionContext;[J)Z", "GetNativeSetDataArrays_Lcom_abbyy_mobile_ocr4_RecognitionContext_arrayJHandler")]
            public override unsafe bool NativeSetDataArrays(RecognitionContext? p0, long[]? p1)
            {
                // Copies p1 into a new Java long[]. A null p1 gives a zero handle, which Java
                // receives as a null array.
                IntPtr native_p1 = JNIEnv.NewArray(p1);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                    __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    __args[1] = new JniArgumentValue(native_p1);
                    return _members.InstanceMethods.InvokeAbstractBooleanMethod("nativeSetDataArrays.(Lcom/abbyy/mobile/ocr4/RecognitionContext;[J)Z", this, __args);
                }
                finally
                {
                    // Copies the Java array back into p1 after the call, even if the call threw,
                    // so writes made by the Java implementation reach the caller. For example, p1
                    // = {5, 7} with Java storing 9 at index 0 leaves p1 = {9, 7}. When p1 is null
                    // no array was created, so there is nothing to copy or delete.
                    if (p1 != null)
                    {
                        JNIEnv.CopyArray(native_p1, p1);
                        JNIEnv.DeleteLocalRef(native_p1);
                    }
                }
            }
        }
    }
}

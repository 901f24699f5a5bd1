/*
 * Binds the Java class android/hardware/psam/PSAMManager into .NET for Android, so managed code
 * can create an instance and call isPSAMReady, open, close, powerOn, powerOff and sendCommand on
 * it through JNI. Each managed member looks up a JNI method ID on first use and caches it in a
 * static field. It then makes either a virtual call, or, when the object is a managed subclass, a
 * non-virtual call on ThresholdClass. The n_* statics and their Get*Handler factories run the
 * other way: when Java calls into a managed subclass, they find the managed wrapper for the Java
 * handle and invoke the virtual member. The Java methods return objects that come back as
 * Android.Psam.PSAMResult wrappers owning the returned local reference.
 */
using System;
using Android.Runtime;

namespace Android.Hardware.Psam
{
    // Metadata.xml XPath class reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']"
    [global::Android.Runtime.Register("android/hardware/psam/PSAMManager", DoNotGenerateAcw = true)]
    public class PSAMManager : global::Java.Lang.Object
    {

        /// <summary>
        /// Cached JNI class reference. It starts at zero and is filled in by FindClass the first
        /// time class_ref is read.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            // Passing the field by ref lets FindClass resolve the class once, store it in
            // java_class_handle, and hand back the stored value on later reads.
            get { return global::Android.Runtime.JNIEnv.FindClass("android/hardware/psam/PSAMManager", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType together mark the bound Java class. Every member
        /// compares GetType() with ThresholdType to choose between a virtual and a non-virtual JNI
        /// call.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(PSAMManager); }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists. The transfer value
        /// decides whether this wrapper takes ownership of javaReference or leaves it to the
        /// caller.
        /// </summary>
        protected PSAMManager(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Method ID of the Java no-argument constructor. It stays zero until the first direct
        /// construction of an exact PSAMManager.
        /// </summary>
        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/constructor[@name='PSAMManager' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe PSAMManager() : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object is already attached, for example when Java
            // created the object first. Creating another one would orphan that object, so the
            // constructor stops here.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the Java peer type generated for GetType() is instantiated
            // instead of the base class. Java-side calls can then reach the subclass overrides,
            // and "()V" selects its no-argument constructor.
            if (GetType() != typeof(PSAMManager))
            {
                SetHandle(
                    global::Android.Runtime.JNIEnv.StartCreateInstance(GetType(), "()V"),
                    JniHandleOwnership.TransferLocalRef);
                global::Android.Runtime.JNIEnv.FinishCreateInstance(Handle, "()V");
                return;
            }

            // For an exact PSAMManager, the cached <init> ID builds the Java object directly.
            // TransferLocalRef hands the new local reference to this wrapper.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(
                global::Android.Runtime.JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of isPSAMReady. It is created lazily and then reused.
        /// </summary>
        static System.Delegate cb_isPSAMReady;
#pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on IsPSAMReady. It supplies the delegate that lets a
        /// Java caller reach a managed override.
        /// </summary>
        static System.Delegate GetIsPSAMReadyHandler()
        {
            if (cb_isPSAMReady == null)
                cb_isPSAMReady = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_IsPSAMReady);
            return cb_isPSAMReady;
        }

        /// <summary>
        /// DoNotTransfer is used because native__this belongs to the Java caller. The wrapper is
        /// found or created without taking ownership of that reference.
        /// </summary>
        static bool n_IsPSAMReady(IntPtr jnienv, IntPtr native__this)
        {
            global::Android.Hardware.Psam.PSAMManager __this = global::Java.Lang.Object.GetObject<global::Android.Hardware.Psam.PSAMManager>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return __this.IsPSAMReady;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for isPSAMReady; zero means it has not been looked up yet.
        /// </summary>
        static IntPtr id_isPSAMReady;
        public virtual unsafe bool IsPSAMReady
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/method[@name='isPSAMReady' and count(parameter)=0]"
            [global::Android.Runtime.Register("isPSAMReady", "()Z", "GetIsPSAMReadyHandler")]
            get
            {
                if (id_isPSAMReady == IntPtr.Zero)
                    id_isPSAMReady = JNIEnv.GetMethodID(class_ref, "isPSAMReady", "()Z");
                // Example: on a plain PSAMManager, GetType() equals ThresholdType, so
                // CallBooleanMethod dispatches virtually with the cached ID. On a subclass, the
                // Java base implementation is called non-virtually, and its method ID is looked up
                // again on every call.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_isPSAMReady);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isPSAMReady", "()Z"));
            }
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of close, built once by GetCloseHandler.
        /// </summary>
        static System.Delegate cb_close;
#pragma warning disable 0169
        static System.Delegate GetCloseHandler()
        {
            if (cb_close == null)
                cb_close = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Close);
            return cb_close;
        }

        static IntPtr n_Close(IntPtr jnienv, IntPtr native__this)
        {
            global::Android.Hardware.Psam.PSAMManager __this = global::Java.Lang.Object.GetObject<global::Android.Hardware.Psam.PSAMManager>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle turns the managed PSAMResult into a local JNI reference that can be
            // returned to Java.
            return JNIEnv.ToLocalJniHandle(__this.Close());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for close; zero until first use.
        /// </summary>
        static IntPtr id_close;
        // Metadata.xml XPath method reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/method[@name='close' and count(parameter)=0]"
        [global::Android.Runtime.Register("close", "()Landroid/psam/PSAMResult;", "GetCloseHandler")]
        public virtual unsafe global::Android.Psam.PSAMResult Close()
        {
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID(class_ref, "close", "()Landroid/psam/PSAMResult;");
            // CallObjectMethod returns a local reference. GetObject with TransferLocalRef wraps it
            // as a PSAMResult that then owns the reference.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallObjectMethod(Handle, id_close), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "close", "()Landroid/psam/PSAMResult;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of open, built once by GetOpenHandler.
        /// </summary>
        static System.Delegate cb_open;
#pragma warning disable 0169
        static System.Delegate GetOpenHandler()
        {
            if (cb_open == null)
                cb_open = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Open);
            return cb_open;
        }

        static IntPtr n_Open(IntPtr jnienv, IntPtr native__this)
        {
            global::Android.Hardware.Psam.PSAMManager __this = global::Java.Lang.Object.GetObject<global::Android.Hardware.Psam.PSAMManager>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Returns the managed result of Open as a local JNI reference for the Java caller.
            return JNIEnv.ToLocalJniHandle(__this.Open());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for open; zero until first use.
        /// </summary>
        static IntPtr id_open;
        // Metadata.xml XPath method reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/method[@name='open' and count(parameter)=0]"
        [global::Android.Runtime.Register("open", "()Landroid/psam/PSAMResult;", "GetOpenHandler")]
        public virtual unsafe global::Android.Psam.PSAMResult Open()
        {
            if (id_open == IntPtr.Zero)
                id_open = JNIEnv.GetMethodID(class_ref, "open", "()Landroid/psam/PSAMResult;");
            // Same virtual or non-virtual choice as in Close. The returned local reference becomes
            // owned by the PSAMResult wrapper.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallObjectMethod(Handle, id_open), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "open", "()Landroid/psam/PSAMResult;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of powerOff, built once by GetPowerOffHandler.
        /// </summary>
        static System.Delegate cb_powerOff;
#pragma warning disable 0169
        static System.Delegate GetPowerOffHandler()
        {
            if (cb_powerOff == null)
                cb_powerOff = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_PowerOff);
            return cb_powerOff;
        }

        static IntPtr n_PowerOff(IntPtr jnienv, IntPtr native__this)
        {
            global::Android.Hardware.Psam.PSAMManager __this = global::Java.Lang.Object.GetObject<global::Android.Hardware.Psam.PSAMManager>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Returns the managed result of PowerOff as a local JNI reference for the Java caller.
            return JNIEnv.ToLocalJniHandle(__this.PowerOff());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for powerOff; zero until first use.
        /// </summary>
        static IntPtr id_powerOff;
        // Metadata.xml XPath method reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/method[@name='powerOff' and count(parameter)=0]"
        [global::Android.Runtime.Register("powerOff", "()Landroid/psam/PSAMResult;", "GetPowerOffHandler")]
        public virtual unsafe global::Android.Psam.PSAMResult PowerOff()
        {
            if (id_powerOff == IntPtr.Zero)
                id_powerOff = JNIEnv.GetMethodID(class_ref, "powerOff", "()Landroid/psam/PSAMResult;");
            // A subclass gets the Java base implementation through a non-virtual call; an exact
            // PSAMManager uses the cached ID virtually.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallObjectMethod(Handle, id_powerOff), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "powerOff", "()Landroid/psam/PSAMResult;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of powerOn, built once by GetPowerOnHandler.
        /// </summary>
        static System.Delegate cb_powerOn;
#pragma warning disable 0169
        static System.Delegate GetPowerOnHandler()
        {
            if (cb_powerOn == null)
                cb_powerOn = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_PowerOn);
            return cb_powerOn;
        }

        static IntPtr n_PowerOn(IntPtr jnienv, IntPtr native__this)
        {
            global::Android.Hardware.Psam.PSAMManager __this = global::Java.Lang.Object.GetObject<global::Android.Hardware.Psam.PSAMManager>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Returns the managed result of PowerOn as a local JNI reference for the Java caller.
            return JNIEnv.ToLocalJniHandle(__this.PowerOn());
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for powerOn; zero until first use.
        /// </summary>
        static IntPtr id_powerOn;
        // Metadata.xml XPath method reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/method[@name='powerOn' and count(parameter)=0]"
        [global::Android.Runtime.Register("powerOn", "()Landroid/psam/PSAMResult;", "GetPowerOnHandler")]
        public virtual unsafe global::Android.Psam.PSAMResult PowerOn()
        {
            if (id_powerOn == IntPtr.Zero)
                id_powerOn = JNIEnv.GetMethodID(class_ref, "powerOn", "()Landroid/psam/PSAMResult;");
            // The result object from Java is wrapped with TransferLocalRef, so the wrapper takes
            // over the local reference.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallObjectMethod(Handle, id_powerOn), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "powerOn", "()Landroid/psam/PSAMResult;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of sendCommand, matching a (env, this, byte array,
        /// int) signature.
        /// </summary>
        static System.Delegate cb_sendCommand_arrayBI;
#pragma warning disable 0169
        static System.Delegate GetSendCommand_arrayBIHandler()
        {
            if (cb_sendCommand_arrayBI == null)
                cb_sendCommand_arrayBI = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>)n_SendCommand_arrayBI);
            return cb_sendCommand_arrayBI;
        }

        /// <summary>
        /// When Java calls a managed override of sendCommand, this method receives the Java byte
        /// array handle and the int unchanged.
        /// </summary>
        static IntPtr n_SendCommand_arrayBI(IntPtr jnienv, IntPtr native__this, IntPtr native_cmd, int length)
        {
            global::Android.Hardware.Psam.PSAMManager __this = global::Java.Lang.Object.GetObject<global::Android.Hardware.Psam.PSAMManager>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Copies the Java array into a new managed byte[] so the override can work on ordinary
            // .NET memory.
            byte[] cmd = (byte[]) JNIEnv.GetArray(native_cmd, JniHandleOwnership.DoNotTransfer, typeof(byte));
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.SendCommand(cmd, length));
            // Writes the managed bytes back into the Java array after the override returns, so
            // changes the override made to cmd are visible to the Java caller. This step is
            // skipped when no array was passed.
            if (cmd != null)
                JNIEnv.CopyArray(cmd, native_cmd);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for sendCommand with a byte array and an int; zero until first use.
        /// </summary>
        static IntPtr id_sendCommand_arrayBI;
        // Metadata.xml XPath method reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/method[@name='sendCommand' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
        [global::Android.Runtime.Register("sendCommand", "([BI)Landroid/psam/PSAMResult;", "GetSendCommand_arrayBIHandler")]
        public virtual unsafe global::Android.Psam.PSAMResult SendCommand(byte[] cmd, int length)
        {
            if (id_sendCommand_arrayBI == IntPtr.Zero)
                id_sendCommand_arrayBI = JNIEnv.GetMethodID(class_ref, "sendCommand", "([BI)Landroid/psam/PSAMResult;");
            // Creates a Java byte array holding a copy of cmd. This local reference is passed to
            // Java and released in the finally block.
            IntPtr native_cmd = JNIEnv.NewArray(cmd);
            try
            {
                // Two arguments on the stack, in the order the "([BI)" signature requires: the
                // byte array first, then the int.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(native_cmd);
                // The length is forwarded as given; nothing here checks it against cmd.Length.
                __args[1] = new JValue(length);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallObjectMethod(Handle, id_sendCommand_arrayBI, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Android.Psam.PSAMResult>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sendCommand", "([BI)Landroid/psam/PSAMResult;"), __args), JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // This runs whether the call returns or throws. Bytes Java wrote into the array
                // are copied back into cmd, and the local reference is deleted so local references
                // do not build up. Both steps are skipped when cmd is null.
                if (cmd != null)
                {
                    JNIEnv.CopyArray(native_cmd, cmd);
                    JNIEnv.DeleteLocalRef(native_cmd);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='android.hardware.psam']/class[@name='PSAMManager']/field[@name='PSAM_SERVICE']"
        [global::Android.Runtime.Register("PSAM_SERVICE")]
        public const string PsamService = (string)"psam";

    }
}

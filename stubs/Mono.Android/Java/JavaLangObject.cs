// Stand-in for Mono.Android's Java.Lang.Object and Java.Lang.Throwable: managed peers of Java
// objects in the stand-in Java VM. A peer made in managed code gets its Java object when its
// handle is first needed; a generated binding makes its own through StartCreateInstance.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>The link between a managed peer and its Java object.</summary>
    internal sealed class PeerCore
    {
        private readonly bool _lazy;
        private JavaInstance _instance;
        private bool _disposed;

        internal PeerCore(bool lazy)
        {
            _lazy = lazy;
        }

        internal IntPtr Handle(object peer)
        {
            return JavaVm.Register(Instance(peer));
        }

        internal JavaInstance Instance(object peer)
        {
            if (_instance == null && _lazy && !_disposed)
            {
                _instance = new JavaInstance(JavaVm.ClassOf(peer.GetType())) { Peer = peer };
            }
            return _instance;
        }

        internal void Bind(object peer, IntPtr handle)
        {
            _instance = JavaVm.Get(handle);
            if (_instance != null && _instance.Peer == null)
            {
                _instance.Peer = peer;
            }
        }

        internal void Dispose(object peer)
        {
            if (_instance != null && _instance.Peer == peer)
            {
                _instance.Peer = null;
            }
            _instance = null;
            _disposed = true;
        }
    }

    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        internal readonly PeerCore Core;

        public Object()
        {
            Core = new PeerCore(true);
        }

        /// <summary>
        /// The transfer argument is ignored. Mono.Android deletes a passed local reference under
        /// TransferLocalRef, while here the handle is only bound to this peer.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Core = new PeerCore(false);
            if (handle != IntPtr.Zero)
            {
                SetHandle(handle, transfer);
            }
        }

        public IntPtr Handle => Core.Handle(this);

        public JniObjectReference PeerReference => new JniObjectReference(Handle, JniObjectReferenceType.Global);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");

        protected virtual Type ThresholdType => typeof(Object);

        public Class Class => new Class(JavaVm.InstanceOf(this).Class);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Core.Bind(this, value);
        }

        /// <summary>
        /// Transfer is ignored here too, and the handle is looked up as it is.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T)JavaVm.GetPeer(JavaVm.Get(handle), typeof(T));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        public void Dispose()
        {
            Dispose(true);
            Core.Dispose(this);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual string ToString(bool unused) => ToString();

        /// <summary>
        /// Mono.Android calls the Java object's toString. Here a string held as the instance state
        /// is returned; otherwise the result is the managed full type name and the hash in hex, not
        /// the Java class name.
        /// </summary>
        public override string ToString()
        {
            var instance = Core.Instance(this);
            return instance?.State as string ?? GetType().FullName + "@" + GetHashCode().ToString("x");
        }

        public T JavaCast<T>() where T : class, IJavaObject
        {
            return this as T ?? (T)JavaVm.GetPeer(JavaVm.InstanceOf(this), typeof(T));
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static implicit operator Object(int value) => new Integer(value);

        public static implicit operator Object(long value) => new Long(value);

        public static implicit operator Object(bool value) => new Boolean(value);

        public static implicit operator Object(double value) => new Double(value);

        public static explicit operator string(Object value) => value?.ToString();

        /// <summary>The same Java throwable seen as a plain Java object.</summary>
        public static explicit operator Object(Throwable value) => value == null ? null : new Object(value.Handle, JniHandleOwnership.DoNotTransfer);

        public static explicit operator int(Object value) => ((Integer)value).IntValue();

        public static explicit operator long(Object value) => ((Long)value).LongValue();

        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();

        public static explicit operator double(Object value) => ((Double)value).DoubleValue();
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

        internal readonly PeerCore Core;
        private readonly Throwable _cause;

        public Throwable()
            : this((string)null)
        {
        }

        public Throwable(string message)
            : base(message)
        {
            Core = new PeerCore(true);
        }

        public Throwable(string message, Throwable cause)
            : base(message, cause)
        {
            Core = new PeerCore(true);
            _cause = cause;
        }

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
            : base(MessageOf(handle))
        {
            Core = new PeerCore(false);
            if (handle != IntPtr.Zero)
            {
                SetHandle(handle, transfer);
            }
        }

        private static string MessageOf(IntPtr handle)
        {
            var instance = handle == IntPtr.Zero ? null : JavaVm.Get(handle);
            return instance != null && instance.Fields.TryGetValue("detailMessage", out var message) ? message as string : null;
        }

        public IntPtr Handle => Core.Handle(this);

        public JniObjectReference PeerReference => new JniObjectReference(Handle, JniObjectReferenceType.Global);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Throwable");

        protected virtual Type ThresholdType => typeof(Throwable);

        public Throwable Cause => _cause;

        public virtual string LocalizedMessage => Message;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Core.Bind(this, value);
            var instance = JavaVm.Get(value);
            if (instance != null && !instance.Fields.ContainsKey("detailMessage"))
            {
                instance.Fields["detailMessage"] = base.Message;
            }
        }

        public void PrintStackTrace()
        {
            // This writes the .NET exception text, with its type, message and .NET stack trace,
            // instead of the Java stack trace that Java's printStackTrace prints.
            Console.Error.WriteLine(ToString());
        }

        public static Throwable FromException(System.Exception e)
        {
            return e as Throwable ?? new Throwable(e.Message);
        }

        public void Dispose()
        {
            Dispose(true);
            Core.Dispose(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

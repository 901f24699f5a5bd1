/*
 * Binds the Java exception RecognitionInProgressException to a .NET type derived from
 * Java.Lang.Exception, using a JNI member table and handle ownership in the same way as the other
 * bound types.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

#nullable enable
namespace Com.Abbyy.Mobile.Ocr4
{
    /// <summary>
    /// Exception that is thrown when attempting to process an image or modify recognition settings while other image recognition process is already in progress.
    /// </summary>
    [Register("com/abbyy/mobile/ocr4/RecognitionInProgressException", DoNotGenerateAcw = true)]
    public class RecognitionInProgressException : Java.Lang.Exception
    {
        /// <summary>
        /// Member table for the Java exception class; only the public constructor below calls
        /// through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/abbyy/mobile/ocr4/RecognitionInProgressException", typeof(RecognitionInProgressException));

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
        /// Wraps a Java exception object that already exists, applying the given ownership to its
        /// reference.
        /// </summary>
        protected RecognitionInProgressException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="RecognitionInProgressException" /> class.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe RecognitionInProgressException() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creating a Java object when a handle is already bound, for example when the
            // Java side built the exception first.
            if (Handle != IntPtr.Zero)
                return;

            // Creates the Java exception with its no-argument constructor and binds the new
            // reference to this wrapper before construction finishes.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
    }
}

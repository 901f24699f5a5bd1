/*
 * Exposes the Java class com/abbyy/mobile/rtr/BuildConfig to managed code as a sealed
 * Java.Lang.Object peer. Its build values are C# constants, so callers read them without any JNI
 * call. The static _members table links the managed type to that Java class, and the handle
 * properties and the default constructor all reach the Java side through it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr {

	/// <java-name>
	/// com/abbyy/mobile/rtr/BuildConfig
	/// </java-name>
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		/// <java-name>
		/// APPLICATION_ID
		/// </java-name>
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.abbyy.mobile.rtr";

		/// <java-name>
		/// BUILD_TYPE
		/// </java-name>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		/// <java-name>
		/// DEBUG
		/// </java-name>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;

		/// <java-name>
		/// FLAVOR
		/// </java-name>
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = (string) "";

		/// <java-name>
		/// VALUE
		/// </java-name>
		[global::Android.Runtime.Register ("VALUE")]
		public const int Value = (int) 1;

		/// <java-name>
		/// VERSION_CODE
		/// </java-name>
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) 26;

		/// <java-name>
		/// VERSION_NAME
		/// </java-name>
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = (string) "1.0.8.26";

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the peer type held by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both resolve to BuildConfig through _members, the same
		/// class and type that JniPeerMembers reports.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper takes
		/// ownership of that handle.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Initialized once for the type, and every handle property and the default constructor
		/// depend on it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/BuildConfig", typeof (BuildConfig));

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound, so creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Creation takes two steps, and SetHandle must bind the new reference between them
			// because FinishCreateInstance completes creation against this wrapper.
			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}

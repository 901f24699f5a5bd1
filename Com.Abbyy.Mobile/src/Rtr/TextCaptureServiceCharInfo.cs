/*
 * Exposes the fields of a Java character-info object to C# as properties, reading and writing them
 * through JNI via the shared peer-member table. Each accessor names a Java field by name plus JNI
 * type signature; the two colors are plain ints, while the quadrangle is marshaled as a Java array
 * of Point objects.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/class[@name='CharInfo']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/ITextCaptureService$CharInfo", DoNotGenerateAcw=true)]
	public sealed class TextCaptureServiceCharInfo : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/class[@name='CharInfo']/field[@name='BackgroundColor']"
		[Register ("BackgroundColor")]
		public int BackgroundColor {
			get {
				return _members.InstanceFields.GetInt32Value ("BackgroundColor.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("BackgroundColor.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/class[@name='CharInfo']/field[@name='ForegroundColor']"
		[Register ("ForegroundColor")]
		public int ForegroundColor {
			get {
				return _members.InstanceFields.GetInt32Value ("ForegroundColor.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("ForegroundColor.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/class[@name='CharInfo']/field[@name='Quadrangle']"
		[Register ("Quadrangle")]
		public global::System.Collections.Generic.IList<global::Android.Graphics.Point> Quadrangle {
			get {
				// TransferLocalRef hands the local reference returned by the field read to the new
				// list wrapper, which then becomes responsible for releasing it.
				return global::Android.Runtime.JavaArray<global::Android.Graphics.Point>.FromJniHandle (_members.InstanceFields.GetObjectValue ("Quadrangle.[Landroid/graphics/Point;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Copies the managed list into a new Java Point array and returns a local
				// reference that this setter owns.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Android.Graphics.Point>.ToLocalJniHandle (value);
				try {
					// The Invalid reference type means the wrapper does not own the handle, so
					// only the finally block releases it.
					_members.InstanceFields.SetValue ("Quadrangle.[Landroid/graphics/Point;", this, new global::Java.Interop.JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					// Runs even if the write throws; the Java field keeps the array reachable
					// after the local reference is deleted.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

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
		/// Used by the runtime to wrap an existing Java object; transfer states whether this
		/// wrapper takes ownership of javaReference.
		/// </summary>
		internal TextCaptureServiceCharInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the Java class name to this managed type once; every accessor and the class and
		/// threshold properties above go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/ITextCaptureService$CharInfo", typeof (TextCaptureServiceCharInfo));
	}
}

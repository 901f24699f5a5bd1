/*
 * Wraps a Java TextLine object so .NET code can read and write its public fields through JNI. Each
 * property reads or writes one Java instance field through the shared `_members` table, using the
 * field's name and JNI signature. The properties convert between Java arrays or strings and .NET
 * lists or strings. Getters hand ownership of the returned local reference to the conversion.
 * Setters create a temporary local reference, store it in the field, and then release it.
 */
using Android.Runtime;
using Java.Interop;
using System;

#pragma warning disable 1591

namespace Com.Abbyy.Mobile.Rtr {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']/class[@name='TextLine']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/IDataCaptureService$TextLine", DoNotGenerateAcw=true)]
	public sealed class DataCaptureServiceTextLine : global::Java.Lang.Object {
		/// <summary>
		/// All field lookups and both class handle properties go through this one table, which is
		/// tied to the Java class named in the string.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/abbyy/mobile/rtr/IDataCaptureService$TextLine", typeof (DataCaptureServiceTextLine));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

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

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']/class[@name='TextLine']/field[@name='CharInfo']"
		[Register ("CharInfo")]
		public global::System.Collections.Generic.IList<global::Com.Abbyy.Mobile.Rtr.DataCaptureServiceCharInfo> CharInfo {
			get {
				// The field string combines the field name and its JNI array type, so it must
				// match the Java declaration exactly or the lookup fails. TransferLocalRef lets
				// the conversion release the local reference it is given.
				return global::Android.Runtime.JavaArray<global::Com.Abbyy.Mobile.Rtr.DataCaptureServiceCharInfo>.FromJniHandle (_members.InstanceFields.GetObjectValue ("CharInfo.[Lcom/abbyy/mobile/rtr/IDataCaptureService$CharInfo;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var native_value = global::Android.Runtime.JavaArray<global::Com.Abbyy.Mobile.Rtr.DataCaptureServiceCharInfo>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("CharInfo.[Lcom/abbyy/mobile/rtr/IDataCaptureService$CharInfo;", this, new JniObjectReference (native_value));
				} finally {
					// The Java field keeps its own reference after SetValue, so the local one is
					// freed in finally even if the store throws, which keeps local references from
					// piling up.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']/class[@name='TextLine']/field[@name='Quadrangle']"
		[Register ("Quadrangle")]
		public global::System.Collections.Generic.IList<global::Android.Graphics.Point> Quadrangle {
			get {
				// Quadrangle is typed as a Java array of android.graphics.Point, so values are
				// marshalled as Point peers.
				return global::Android.Runtime.JavaArray<global::Android.Graphics.Point>.FromJniHandle (_members.InstanceFields.GetObjectValue ("Quadrangle.[Landroid/graphics/Point;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var native_value = global::Android.Runtime.JavaArray<global::Android.Graphics.Point>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("Quadrangle.[Landroid/graphics/Point;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']/class[@name='TextLine']/field[@name='Text']"
		[Register ("Text")]
		public string Text {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("Text.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString produces a local reference to a new Java string, which the finally
				// block below deletes once the field holds it.
				var native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("Text.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Wraps an existing Java object; `transfer` tells the base class whether it takes over or
		/// copies the given reference.
		/// </summary>
		internal DataCaptureServiceTextLine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
#pragma warning restore 1591

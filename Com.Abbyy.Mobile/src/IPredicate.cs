/*
 * Binds a generic Java predicate interface, so managed code can pass or receive a single yes/no
 * test over a Java object.
 */
using System;
using Android.Runtime;

namespace Com.Abbyy.Mobile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile']/interface[@name='Predicate']"
	[Register ("com/abbyy/mobile/Predicate", "", "Com.Abbyy.Mobile.IPredicateInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IPredicate : IJavaObject, IDisposable {
		
		// The Java signature takes Object, so the parameter T arrives untyped.
		[Register ("apply", "(Ljava/lang/Object;)Z", "GetApply_Ljava_lang_Object_Handler:Com.Abbyy.Mobile.IPredicateInvoker, XamarinAbbyRTR.Droid")]
		bool Apply (Java.Lang.Object p0);

	}

}

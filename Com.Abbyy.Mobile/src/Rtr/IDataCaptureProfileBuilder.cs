using Android.Runtime;

namespace Com.Abbyy.Mobile.Rtr
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder']"
	[Register ("com/abbyy/mobile/rtr/IDataCaptureProfileBuilder", "", "Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderInvoker")]
	public partial interface IDataCaptureProfileBuilder : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder']/method[@name='addScheme' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addScheme", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$ISchemeBuilder;", "GetAddScheme_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderSchemeBuilder AddScheme (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder']/method[@name='checkAndApply' and count(parameter)=0]"
		[Register ("checkAndApply", "()V", "GetCheckAndApplyHandler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderInvoker, XamarinAbbyRTR.Droid")]
		void CheckAndApply ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder']/method[@name='setRecognitionLanguage' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.rtr.Language...']]"
		[Register ("setRecognitionLanguage", "([Lcom/abbyy/mobile/rtr/Language;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder;", "GetSetRecognitionLanguage_arrayLcom_abbyy_mobile_rtr_Language_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilder SetRecognitionLanguage (params global::Com.Abbyy.Mobile.Rtr.Language[] p0);

	}

	// Metadata.xml XPath reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.FieldBuilder']"
	[global::Android.Runtime.Register ("com/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder", "", "Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilderInvoker")]
	public partial interface IDataCaptureProfileBuilderFieldBuilder : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.FieldBuilder']/method[@name='setName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setName", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;", "GetSetName_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder SetName (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.FieldBuilder']/method[@name='setOnValidate' and count(parameter)=1 and parameter[1][@type='IDataCaptureProfileBuilder.Predicate&lt;java.lang.String&gt;']]"
		[Register ("setOnValidate", "(Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$Predicate;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;", "GetSetOnValidate_Lcom_abbyy_mobile_rtr_IDataCaptureProfileBuilder_Predicate_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder SetOnValidate (global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderPredicate p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.FieldBuilder']/method[@name='setRegEx' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setRegEx", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;", "GetSetRegEx_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder SetRegEx (string p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.Predicate']"
	[Register ("com/abbyy/mobile/rtr/IDataCaptureProfileBuilder$Predicate", "", "Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderPredicateInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface IDataCaptureProfileBuilderPredicate : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.Predicate']/method[@name='test' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("test", "(Ljava/lang/Object;)Z", "GetTest_Ljava_lang_Object_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderPredicateInvoker, XamarinAbbyRTR.Droid")]
		bool Test (global::Java.Lang.Object p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.SchemeBuilder']"
	[Register ("com/abbyy/mobile/rtr/IDataCaptureProfileBuilder$ISchemeBuilder", "", "Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderSchemeBuilderInvoker")]
	public partial interface IDataCaptureProfileBuilderSchemeBuilder : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.SchemeBuilder']/method[@name='addField' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addField", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$IFieldBuilder;", "GetAddField_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderSchemeBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderFieldBuilder AddField (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureProfileBuilder.SchemeBuilder']/method[@name='setName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setName", "(Ljava/lang/String;)Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder$ISchemeBuilder;", "GetSetName_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderSchemeBuilderInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilderSchemeBuilder SetName (string p0);

	}
}

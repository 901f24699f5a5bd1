/*
 * Binds ITextCaptureService, which extends IRecognitionService and so also carries Start, Stop,
 * SubmitRequestedFrame, SetAreaOfInterest and SetDebugLog. It adds SetRecognitionLanguage, whose
 * params Language array matches the Java array parameter "([L...Language;)V". It also adds
 * SetTranslationDictionary, which takes one string. ExtendedSettings is redeclared with new so
 * that this interface can register its own Java getter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']"
    [Register("com/abbyy/mobile/rtr/ITextCaptureService", "", "Com.Abbyy.Mobile.Rtr.ITextCaptureServiceInvoker")]
    public interface ITextCaptureService : IRecognitionService
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/method[@name='getExtendedSettings' and count(parameter)=0]"
        new IRecognitionServiceExtendedSettings ExtendedSettings
        {
            // The JNI return type here is ITextCaptureService$ExtendedSettings, but the declared
            // C# type stays the base IRecognitionServiceExtendedSettings. Reading the switches
            // declared only on ITextCaptureServiceExtendedSettings therefore needs a conversion of
            // the result.
            [Register("getExtendedSettings", "()Lcom/abbyy/mobile/rtr/ITextCaptureService$ExtendedSettings;", "GetGetExtendedSettingsHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceInvoker, XamarinAbbyRTR.Droid")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/method[@name='setRecognitionLanguage' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.rtr.Language...']]"
        [Register("setRecognitionLanguage", "([Lcom/abbyy/mobile/rtr/Language;)V", "GetSetRecognitionLanguage_arrayLcom_abbyy_mobile_rtr_Language_Handler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceInvoker, XamarinAbbyRTR.Droid")]
        void SetRecognitionLanguage(params Com.Abbyy.Mobile.Rtr.Language[] p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService']/method[@name='setTranslationDictionary' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("setTranslationDictionary", "(Ljava/lang/String;)V", "GetSetTranslationDictionary_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceInvoker, XamarinAbbyRTR.Droid")]
        void SetTranslationDictionary(string p0);

    }
}

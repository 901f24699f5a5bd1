using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionCallback']"
    [Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI$TextRecognitionCallback", "", "Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionCallbackInvoker")]
    public interface IRecognitionCoreAPITextRecognitionCallback : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
        [Register("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionCallbackInvoker, XamarinAbbyRTR.Droid")]
        void OnError(global::Java.Lang.Exception p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionCallback']/method[@name='onProgress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.abbyy.mobile.rtr.IRecognitionCoreAPI.Warning']]"
        [Register("onProgress", "(ILcom/abbyy/mobile/rtr/IRecognitionCoreAPI$Warning;)Z", "GetOnProgress_ILcom_abbyy_mobile_rtr_IRecognitionCoreAPI_Warning_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionCallbackInvoker, XamarinAbbyRTR.Droid")]
        bool OnProgress(int p0, Com.Abbyy.Mobile.Rtr.RecognitionCoreAPIWarning p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionCallback']/method[@name='onTextOrientationDetected' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("onTextOrientationDetected", "(I)V", "GetOnTextOrientationDetected_IHandler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionCallbackInvoker, XamarinAbbyRTR.Droid")]
        void OnTextOrientationDetected(int p0);

    }
}

using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.Callback']"
    [Register("com/abbyy/mobile/rtr/IRecognitionService$Callback", "", "Com.Abbyy.Mobile.Rtr.IRecognitionServiceCallbackInvoker")]
    public interface IRecognitionServiceCallback : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.Callback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
        [Register("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceCallbackInvoker, XamarinAbbyRTR.Droid")]
        void OnError(global::Java.Lang.Exception p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.Callback']/method[@name='onRequestLatestFrame' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
        [Register("onRequestLatestFrame", "(I[B)V", "GetOnRequestLatestFrame_IarrayBHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceCallbackInvoker, XamarinAbbyRTR.Droid")]
        void OnRequestLatestFrame(int p0, byte[] p1);

    }
}

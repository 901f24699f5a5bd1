using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']"
    [Register("com/abbyy/mobile/rtr/IRecognitionService", "", "Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker")]
    public interface IRecognitionService : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']/method[@name='getExtendedSettings' and count(parameter)=0]"
        IRecognitionServiceExtendedSettings ExtendedSettings
        {
            // The declared return type here is IRecognitionService$ExtendedSettings, while
            // ITextCaptureService re-registers the same Java name with its own nested type, so the
            // two signatures must stay distinct.
            [Register("getExtendedSettings", "()Lcom/abbyy/mobile/rtr/IRecognitionService$ExtendedSettings;", "GetGetExtendedSettingsHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker, XamarinAbbyRTR.Droid")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']/method[@name='setAreaOfInterest' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
        [Register("setAreaOfInterest", "(Landroid/graphics/Rect;)V", "GetSetAreaOfInterest_Landroid_graphics_Rect_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker, XamarinAbbyRTR.Droid")]
        void SetAreaOfInterest(global::Android.Graphics.Rect p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']/method[@name='setDebugLog' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.rtr.IRecognitionService.DebugLog']]"
        [Register("setDebugLog", "(Lcom/abbyy/mobile/rtr/IRecognitionService$DebugLog;)V", "GetSetDebugLog_Lcom_abbyy_mobile_rtr_IRecognitionService_DebugLog_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker, XamarinAbbyRTR.Droid")]
        void SetDebugLog(Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLog p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']/method[@name='start' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.graphics.Rect']]"
        [Register("start", "(IIILandroid/graphics/Rect;)V", "GetStart_IIILandroid_graphics_Rect_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker, XamarinAbbyRTR.Droid")]
        void Start(int p0, int p1, int p2, global::Android.Graphics.Rect p3);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']/method[@name='stop' and count(parameter)=0]"
        [Register("stop", "()V", "GetStopHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker, XamarinAbbyRTR.Droid")]
        void Stop();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService']/method[@name='submitRequestedFrame' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
        [Register("submitRequestedFrame", "(I[B)V", "GetSubmitRequestedFrame_IarrayBHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceInvoker, XamarinAbbyRTR.Droid")]
        void SubmitRequestedFrame(int p0, byte[] p1);

    }
}

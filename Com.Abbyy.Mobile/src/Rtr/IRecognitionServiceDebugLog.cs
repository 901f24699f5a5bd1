using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.DebugLog']"
    [Register("com/abbyy/mobile/rtr/IRecognitionService$DebugLog", "", "Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLogInvoker")]
    public interface IRecognitionServiceDebugLog : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.DebugLog']/method[@name='onAttachDebugInfo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register("onAttachDebugInfo", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnAttachDebugInfo_Ljava_lang_String_Ljava_lang_String_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLogInvoker, XamarinAbbyRTR.Droid")]
        void OnAttachDebugInfo(string p0, string p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.DebugLog']/method[@name='onBeginSeries' and count(parameter)=0]"
        [Register("onBeginSeries", "()V", "GetOnBeginSeriesHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLogInvoker, XamarinAbbyRTR.Droid")]
        void OnBeginSeries();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.DebugLog']/method[@name='onEndSeries' and count(parameter)=0]"
        [Register("onEndSeries", "()V", "GetOnEndSeriesHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLogInvoker, XamarinAbbyRTR.Droid")]
        void OnEndSeries();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.DebugLog']/method[@name='onSaveImageBufferNV21' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.graphics.Rect'] and parameter[5][@type='byte[]'] and parameter[6][@type='int']]"
        [Register("onSaveImageBufferNV21", "(IIILandroid/graphics/Rect;[BI)Ljava/lang/String;", "GetOnSaveImageBufferNV21_IIILandroid_graphics_Rect_arrayBIHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceDebugLogInvoker, XamarinAbbyRTR.Droid")]
        string OnSaveImageBufferNV21(int p0, int p1, int p2, global::Android.Graphics.Rect p3, byte[] p4, int p5);

    }
}

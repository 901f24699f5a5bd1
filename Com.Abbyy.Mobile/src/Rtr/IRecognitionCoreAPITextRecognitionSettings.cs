using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionSettings']"
    [Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI$TextRecognitionSettings", "", "Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionSettingsInvoker")]
    public interface IRecognitionCoreAPITextRecognitionSettings : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionSettings']/method[@name='setAreaOfInterest' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
        [Register("setAreaOfInterest", "(Landroid/graphics/Rect;)V", "GetSetAreaOfInterest_Landroid_graphics_Rect_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionSettingsInvoker, XamarinAbbyRTR.Droid")]
        void SetAreaOfInterest(global::Android.Graphics.Rect p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.TextRecognitionSettings']/method[@name='setRecognitionLanguage' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.rtr.Language...']]"
        [Register("setRecognitionLanguage", "([Lcom/abbyy/mobile/rtr/Language;)V", "GetSetRecognitionLanguage_arrayLcom_abbyy_mobile_rtr_Language_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionSettingsInvoker, XamarinAbbyRTR.Droid")]
        void SetRecognitionLanguage(params Com.Abbyy.Mobile.Rtr.Language[] p0);

    }
}

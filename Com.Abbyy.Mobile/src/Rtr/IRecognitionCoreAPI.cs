/*
 * Declares the managed side of the Java interface com/abbyy/mobile/rtr/IRecognitionCoreAPI. Each
 * member's Register attribute gives three things: the Java method name, its JNI signature, and a
 * handler method on IRecognitionCoreAPIInvoker in the XamarinAbbyRTR.Droid assembly. Two read-only
 * properties return the Java processing and text-recognition settings objects. RecognizeText takes
 * a Bitmap and a callback and returns an array of text blocks, as the signature's trailing
 * "[L...TextBlock;" shows. Close takes no arguments and returns void.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']"
    [Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI", "", "Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIInvoker")]
    public interface IRecognitionCoreAPI : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']/method[@name='getProcessingSettings' and count(parameter)=0]"
        IRecognitionCoreAPIProcessingSettings ProcessingSettings
        {
            // "()L...$ProcessingSettings;" means the getter takes no arguments and returns the
            // nested Java type ProcessingSettings. The connector string names
            // GetGetProcessingSettingsHandler on the invoker, so renaming either one alone breaks
            // the link.
            [Register("getProcessingSettings", "()Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI$ProcessingSettings;", "GetGetProcessingSettingsHandler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIInvoker, XamarinAbbyRTR.Droid")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']/method[@name='getTextRecognitionSettings' and count(parameter)=0]"
        IRecognitionCoreAPITextRecognitionSettings TextRecognitionSettings
        {
            // The "$" in the return type marks TextRecognitionSettings as a type nested inside
            // IRecognitionCoreAPI on the Java side. The managed interface
            // IRecognitionCoreAPITextRecognitionSettings binds that type.
            [Register("getTextRecognitionSettings", "()Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI$TextRecognitionSettings;", "GetGetTextRecognitionSettingsHandler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIInvoker, XamarinAbbyRTR.Droid")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']/method[@name='close' and count(parameter)=0]"
        [Register("close", "()V", "GetCloseHandler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIInvoker, XamarinAbbyRTR.Droid")]
        void Close();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI']/method[@name='recognizeText' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.rtr.IRecognitionCoreAPI.TextRecognitionCallback']]"
        [Register("recognizeText", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI$TextRecognitionCallback;)[Lcom/abbyy/mobile/rtr/IRecognitionCoreAPI$TextBlock;", "GetRecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_rtr_IRecognitionCoreAPI_TextRecognitionCallback_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIInvoker, XamarinAbbyRTR.Droid")]
        Com.Abbyy.Mobile.Rtr.RecognitionCoreAPITextBlock[] RecognizeText(global::Android.Graphics.Bitmap p0, Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPITextRecognitionCallback p1);

    }
}

/*
 * Declares the managed face of the Java ProcessingSettings interface, exposing a single int
 * property backed by the Java getter and setter. Each Register attribute names the Java method,
 * its JNI signature, and a handler on the invoker type that routes the call across JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.ProcessingSettings']"
    [Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI$ProcessingSettings", "", "Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettingsInvoker")]
    public partial interface IRecognitionCoreAPIProcessingSettings : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionCoreAPI.ProcessingSettings']/method[@name='getProcessingThreadsCount' and count(parameter)=0]"
        int ProcessingThreadsCount
        {
            // "()I" takes no arguments and returns int, while "(I)V" takes an int and returns
            // void.
            [Register("getProcessingThreadsCount", "()I", "GetGetProcessingThreadsCountHandler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettingsInvoker, XamarinAbbyRTR.Droid")]
            get;
            [Register("setProcessingThreadsCount", "(I)V", "GetSetProcessingThreadsCount_IHandler:Com.Abbyy.Mobile.Rtr.IRecognitionCoreAPIProcessingSettingsInvoker, XamarinAbbyRTR.Droid")]
            set;
        }

    }
}

/*
 * Binds the Java interface IRecognitionService$ExtendedSettings with one read-write int property
 * and one method. ProcessingThreadsCount joins Java's separate getter and setter into a single C#
 * property. SetNamedProperty passes a string key and a Java.Lang.Object value, as its signature
 * "(Ljava/lang/String;Ljava/lang/Object;)V" shows.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.ExtendedSettings']"
    [Register("com/abbyy/mobile/rtr/IRecognitionService$ExtendedSettings", "", "Com.Abbyy.Mobile.Rtr.IRecognitionServiceExtendedSettingsInvoker")]
    public interface IRecognitionServiceExtendedSettings : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.ExtendedSettings']/method[@name='getProcessingThreadsCount' and count(parameter)=0]"
        int ProcessingThreadsCount
        {
            // "()I" means the getter takes no arguments and returns a Java int.
            [Register("getProcessingThreadsCount", "()I", "GetGetProcessingThreadsCountHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            get;
            // The setter is registered on its own as setProcessingThreadsCount with "(I)V", taking
            // one int and returning nothing.
            [Register("setProcessingThreadsCount", "(I)V", "GetSetProcessingThreadsCount_IHandler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IRecognitionService.ExtendedSettings']/method[@name='setNamedProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register("setNamedProperty", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetNamedProperty_Ljava_lang_String_Ljava_lang_Object_Handler:Com.Abbyy.Mobile.Rtr.IRecognitionServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
        void SetNamedProperty(string p0, global::Java.Lang.Object p1);

    }
}

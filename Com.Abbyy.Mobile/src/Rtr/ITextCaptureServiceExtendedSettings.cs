/*
 * Binds ITextCaptureService$ExtendedSettings, which adds three boolean switches to the base
 * settings (ProcessingThreadsCount and SetNamedProperty). Each switch is one C# property. Its
 * getter maps to a Java isXxx method with signature "()Z", and its setter maps to setXxx with
 * "(Z)V", so every read and write goes to the Java object.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.ExtendedSettings']"
    [Register("com/abbyy/mobile/rtr/ITextCaptureService$ExtendedSettings", "", "Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker")]
    public interface ITextCaptureServiceExtendedSettings : IRecognitionServiceExtendedSettings
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.ExtendedSettings']/method[@name='isCJKVerticalTextEnabled' and count(parameter)=0]"
        bool CJKVerticalTextEnabled
        {
            // Reads Java isCJKVerticalTextEnabled, which takes no arguments and returns a boolean.
            [Register("isCJKVerticalTextEnabled", "()Z", "GetIsCJKVerticalTextEnabledHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            get;
            // Writes through setCJKVerticalTextEnabled, which takes one boolean and returns void.
            [Register("setCJKVerticalTextEnabled", "(Z)V", "GetSetCJKVerticalTextEnabled_ZHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.ExtendedSettings']/method[@name='isFrameMergingEnabled' and count(parameter)=0]"
        bool FrameMergingEnabled
        {
            // The getter uses the "is" prefix, following Java boolean naming, while the C#
            // property drops it.
            [Register("isFrameMergingEnabled", "()Z", "GetIsFrameMergingEnabledHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            get;
            [Register("setFrameMergingEnabled", "(Z)V", "GetSetFrameMergingEnabled_ZHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            set;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.ExtendedSettings']/method[@name='isRecognitionEnabled' and count(parameter)=0]"
        bool RecognitionEnabled
        {
            // Reads the Java flag through isRecognitionEnabled with "()Z".
            [Register("isRecognitionEnabled", "()Z", "GetIsRecognitionEnabledHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            get;
            // Writes the flag through setRecognitionEnabled with "(Z)V".
            [Register("setRecognitionEnabled", "(Z)V", "GetSetRecognitionEnabled_ZHandler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceExtendedSettingsInvoker, XamarinAbbyRTR.Droid")]
            set;
        }

    }
}

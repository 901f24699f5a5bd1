using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Rtr
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.Callback']"
    [Register("com/abbyy/mobile/rtr/ITextCaptureService$Callback", "", "Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallbackInvoker")]
    public interface ITextCaptureServiceCallback : IRecognitionServiceCallback
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='ITextCaptureService.Callback']/method[@name='onFrameProcessed' and count(parameter)=3 and parameter[1][@type='com.abbyy.mobile.rtr.ITextCaptureService.TextLine...'] and parameter[2][@type='com.abbyy.mobile.rtr.IRecognitionService.ResultStabilityStatus'] and parameter[3][@type='com.abbyy.mobile.rtr.IRecognitionService.Warning']]"
        [Register("onFrameProcessed", "([Lcom/abbyy/mobile/rtr/ITextCaptureService$TextLine;Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;)V", "GetOnFrameProcessed_arrayLcom_abbyy_mobile_rtr_ITextCaptureService_TextLine_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_Handler:Com.Abbyy.Mobile.Rtr.ITextCaptureServiceCallbackInvoker, XamarinAbbyRTR.Droid")]
        void OnFrameProcessed(Com.Abbyy.Mobile.Rtr.TextCaptureServiceTextLine[] p0, Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus p1, Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning p2);

    }
}

/*
 * Declares the data-capture service and its callback as C# views of Java interfaces.
 * IDataCaptureService adds two members to IRecognitionService: an extended-settings getter and
 * ConfigureDataCaptureProfile, which returns an IDataCaptureProfileBuilder for setting up schemes
 * and fields. IDataCaptureServiceCallback extends IRecognitionServiceCallback with
 * OnFrameProcessed. Each time it is called, it passes one DataScheme, an array of DataField
 * values, a result-stability status and a warning.
 */
using Android.Runtime;

namespace Com.Abbyy.Mobile.Rtr
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']"
	[Register ("com/abbyy/mobile/rtr/IDataCaptureService", "", "Com.Abbyy.Mobile.Rtr.IDataCaptureServiceInvoker")]
	public partial interface IDataCaptureService : global::Com.Abbyy.Mobile.Rtr.IRecognitionService, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// Bound to the Java getter getExtendedSettings, which takes no arguments. It appears here
		/// as a read-only property, so the settings object can be obtained but not replaced through
		/// this interface. The connector names GetGetExtendedSettingsHandler on
		/// IDataCaptureServiceInvoker.
		/// </summary>
		global::Com.Abbyy.Mobile.Rtr.IRecognitionServiceExtendedSettings ExtendedSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']/method[@name='getExtendedSettings' and count(parameter)=0]"
			[Register ("getExtendedSettings", "()Lcom/abbyy/mobile/rtr/IDataCaptureService$ExtendedSettings;", "GetGetExtendedSettingsHandler:Com.Abbyy.Mobile.Rtr.IDataCaptureServiceInvoker, XamarinAbbyRTR.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService']/method[@name='configureDataCaptureProfile' and count(parameter)=0]"
		[Register ("configureDataCaptureProfile", "()Lcom/abbyy/mobile/rtr/IDataCaptureProfileBuilder;", "GetConfigureDataCaptureProfileHandler:Com.Abbyy.Mobile.Rtr.IDataCaptureServiceInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Rtr.IDataCaptureProfileBuilder ConfigureDataCaptureProfile ();
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService.Callback']"
	[Register ("com/abbyy/mobile/rtr/IDataCaptureService$Callback", "", "Com.Abbyy.Mobile.Rtr.IDataCaptureServiceCallbackInvoker")]
	public partial interface IDataCaptureServiceCallback : global::Com.Abbyy.Mobile.Rtr.IRecognitionServiceCallback, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.rtr']/interface[@name='IDataCaptureService.Callback']/method[@name='onFrameProcessed' and count(parameter)=4 and parameter[1][@type='com.abbyy.mobile.rtr.IDataCaptureService.DataScheme'] and parameter[2][@type='com.abbyy.mobile.rtr.IDataCaptureService.DataField...'] and parameter[3][@type='com.abbyy.mobile.rtr.IRecognitionService.ResultStabilityStatus'] and parameter[4][@type='com.abbyy.mobile.rtr.IRecognitionService.Warning']]"
		[Register ("onFrameProcessed", "(Lcom/abbyy/mobile/rtr/IDataCaptureService$DataScheme;[Lcom/abbyy/mobile/rtr/IDataCaptureService$DataField;Lcom/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus;Lcom/abbyy/mobile/rtr/IRecognitionService$Warning;)V", "GetOnFrameProcessed_Lcom_abbyy_mobile_rtr_IDataCaptureService_DataScheme_arrayLcom_abbyy_mobile_rtr_IDataCaptureService_DataField_Lcom_abbyy_mobile_rtr_IRecognitionService_ResultStabilityStatus_Lcom_abbyy_mobile_rtr_IRecognitionService_Warning_Handler:Com.Abbyy.Mobile.Rtr.IDataCaptureServiceCallbackInvoker, XamarinAbbyRTR.Droid")]
		void OnFrameProcessed (global::Com.Abbyy.Mobile.Rtr.DataCaptureServiceDataScheme p0, global::Com.Abbyy.Mobile.Rtr.DataCaptureServiceDataField[] p1, global::Com.Abbyy.Mobile.Rtr.RecognitionServiceResultStabilityStatus p2, global::Com.Abbyy.Mobile.Rtr.RecognitionServiceWarning p3);
	}
}

/*
 * Declares C# interfaces that stand in for a Java recognition manager and its callback, so managed
 * code can call the Java methods and the Java side can call back into a managed callback object.
 * Each Register attribute ties a member to three strings: the Java method name, its JNI signature,
 * and a connector handler on the matching Invoker type in the XamarinAbbyRTR.Droid assembly. These
 * strings are looked up at run time, so a typo compiles but fails only when the member is used.
 * The manager accepts a Bitmap, an NV21Image frame, or a Stream with ImageLoadingOptions, which is
 * passed to Java as java.io.InputStream.
 */
using Android.Runtime;

namespace Com.Abbyy.Mobile.Ocr4
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']"
	[Register("com/abbyy/mobile/ocr4/RecognitionManager", "", "Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker")]
	public partial interface IRecognitionManager : global::Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolder, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// Bound to the Java method isSearchSmallTextModeEnabled with signature ()Z, meaning it
		/// takes no arguments and returns a Java boolean, which appears here as a get-only C# bool.
		/// No setter is declared, so this interface can only read the mode and cannot switch it on
		/// or off. The connector string names GetIsSearchSmallTextModeEnabledHandler on
		/// IRecognitionManagerInvoker. Renaming the property in C# is harmless, but changing the
		/// Java name, the signature or the connector breaks the call at run time. Other callers
		/// that read this flag depend on all three strings staying in step with the Java class.
		/// </summary>
		bool IsSearchSmallTextModeEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='isSearchSmallTextModeEnabled' and count(parameter)=0]"
			[Register ("isSearchSmallTextModeEnabled", "()Z", "GetIsSearchSmallTextModeEnabledHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")] get;
		}

		/// <summary>
		/// Bound to the Java getter getRecognitionConfiguration, whose signature
		/// ()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration; takes no arguments and returns a Java
		/// object. That object comes back wrapped as the managed RecognitionConfiguration type. The
		/// Java get prefix is dropped and the getter becomes a read-only C# property. The JNI
		/// return type in the signature has to name the same Java class that
		/// RecognitionConfiguration is registered for. If the two drift apart, lookup fails when
		/// the property is read, even though the code still compiles.
		/// </summary>
		RecognitionConfiguration RecognitionConfiguration {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='getRecognitionConfiguration' and count(parameter)=0]"
			[Register ("getRecognitionConfiguration", "()Lcom/abbyy/mobile/ocr4/RecognitionConfiguration;", "GetGetRecognitionConfigurationHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='calculateFieldQuadrangle' and count(parameter)=1 and parameter[1][@type='android.graphics.Point[]']]"
		[Register ("calculateFieldQuadrangle", "([Landroid/graphics/Point;)[Landroid/graphics/Point;", "GetCalculateFieldQuadrangle_arrayLandroid_graphics_Point_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Android.Graphics.Point[] CalculateFieldQuadrangle (global::Android.Graphics.Point[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='detectColorsInTextAreas' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.ocr4.layout.MocrTextAreasOnPhoto']]"
		[Register ("detectColorsInTextAreas", "(Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;)V", "GetDetectColorsInTextAreas_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		void DetectColorsInTextAreas (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='estimateFrameQuality' and count(parameter)=4 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.graphics.Rect']]"
		[Register ("estimateFrameQuality", "(Lcom/abbyy/mobile/ocr4/NV21Image;IILandroid/graphics/Rect;)I", "GetEstimateFrameQuality_Lcom_abbyy_mobile_ocr4_NV21Image_IILandroid_graphics_Rect_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		int EstimateFrameQuality (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, int p1, int p2, global::Android.Graphics.Rect p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='extractBarcodes' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("extractBarcodes", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetExtractBarcodes_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout ExtractBarcodes (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='extractBarcodes' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("extractBarcodes", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetExtractBarcodes_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout ExtractBarcodes (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='extractBarcodes' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='com.abbyy.mobile.ocr4.ImageLoadingOptions'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("extractBarcodes", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetExtractBarcodes_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout ExtractBarcodes (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='findTextOnPhoto' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("findTextOnPhoto", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;", "GetFindTextOnPhoto_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto FindTextOnPhoto (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='findTextOnVideo' and count(parameter)=3 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='boolean'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("findTextOnVideo", "(Lcom/abbyy/mobile/ocr4/NV21Image;ZLcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;", "GetFindTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_ZLcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto FindTextOnVideo (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, bool p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='hasTextOnVideo' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("hasTextOnVideo", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Landroid/graphics/Rect;", "GetHasTextOnVideo_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Android.Graphics.Rect HasTextOnVideo (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='performFastMotionEstimation' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.NV21Image']]"
		[Register ("performFastMotionEstimation", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/NV21Image;)Landroid/graphics/Point;", "GetPerformFastMotionEstimation_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Android.Graphics.Point PerformFastMotionEstimation (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.NV21Image p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='performMotionCorrection' and count(parameter)=4 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[3][@type='com.abbyy.mobile.ocr4.layout.MocrTextAreasOnPhoto'] and parameter[4][@type='boolean']]"
		[Register ("performMotionCorrection", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;Z)Ljava/lang/Boolean;", "GetPerformMotionCorrection_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Java.Lang.Boolean PerformMotionCorrection (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.NV21Image p1, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p2, bool p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='performMotionCorrectionFreeContext' and count(parameter)=0]"
		[Register ("performMotionCorrectionFreeContext", "()V", "GetPerformMotionCorrectionFreeContextHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		void PerformMotionCorrectionFreeContext ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='performMotionCorrectionSetCurrentFrameAsNewReference' and count(parameter)=0]"
		[Register ("performMotionCorrectionSetCurrentFrameAsNewReference", "()V", "GetPerformMotionCorrectionSetCurrentFrameAsNewReferenceHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		void PerformMotionCorrectionSetCurrentFrameAsNewReference ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='performMotionCorrectionWithContext' and count(parameter)=5 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[3][@type='com.abbyy.mobile.ocr4.layout.MocrTextAreasOnPhoto'] and parameter[4][@type='boolean'] and parameter[5][@type='int']]"
		[Register ("performMotionCorrectionWithContext", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto;ZI)Ljava/lang/Boolean;", "GetPerformMotionCorrectionWithContext_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrTextAreasOnPhoto_ZIHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Java.Lang.Boolean PerformMotionCorrectionWithContext (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.NV21Image p1, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrTextAreasOnPhoto p2, bool p3, int p4);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeBarcode' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeBarcode", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBarcode;", "GetRecognizeBarcode_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode RecognizeBarcode (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeBarcode' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='com.abbyy.mobile.ocr4.ImageLoadingOptions'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeBarcode", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBarcode;", "GetRecognizeBarcode_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBarcode RecognizeBarcode (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeBusinessCard' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeBusinessCard", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;", "GetRecognizeBusinessCard_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard RecognizeBusinessCard (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeBusinessCard' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeBusinessCard", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;", "GetRecognizeBusinessCard_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard RecognizeBusinessCard (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeBusinessCard' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='com.abbyy.mobile.ocr4.ImageLoadingOptions'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeBusinessCard", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrBusinessCard;", "GetRecognizeBusinessCard_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrBusinessCard RecognizeBusinessCard (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeText' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeText", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetRecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeText' and count(parameter)=3 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.layout.MocrImageRegion'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeText", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetRecognizeText_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeText' and count(parameter)=2 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeText", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetRecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeText' and count(parameter)=3 and parameter[1][@type='com.abbyy.mobile.ocr4.NV21Image'] and parameter[2][@type='com.abbyy.mobile.ocr4.layout.MocrImageRegion'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeText", "(Lcom/abbyy/mobile/ocr4/NV21Image;Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetRecognizeText_Lcom_abbyy_mobile_ocr4_NV21Image_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::Com.Abbyy.Mobile.Ocr4.NV21Image p0, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeText' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='com.abbyy.mobile.ocr4.ImageLoadingOptions'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback']]"
		[Register ("recognizeText", "(Ljava/io/InputStream;Lcom/abbyy/mobile/ocr4/ImageLoadingOptions;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetRecognizeText_Ljava_io_InputStream_Lcom_abbyy_mobile_ocr4_ImageLoadingOptions_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeText (global::System.IO.Stream p0, global::Com.Abbyy.Mobile.Ocr4.ImageLoadingOptions p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='recognizeTextRegion' and count(parameter)=4 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='com.abbyy.mobile.ocr4.layout.MocrImageRegion'] and parameter[3][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionCallback'] and parameter[4][@type='int']]"
		[Register ("recognizeTextRegion", "(Landroid/graphics/Bitmap;Lcom/abbyy/mobile/ocr4/layout/MocrImageRegion;Lcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback;I)Lcom/abbyy/mobile/ocr4/layout/MocrLayout;", "GetRecognizeTextRegion_Landroid_graphics_Bitmap_Lcom_abbyy_mobile_ocr4_layout_MocrImageRegion_Lcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionCallback_IHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		global::Com.Abbyy.Mobile.Ocr4.Layout.MocrLayout RecognizeTextRegion (global::Android.Graphics.Bitmap p0, global::Com.Abbyy.Mobile.Ocr4.Layout.MocrImageRegion p1, global::Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallback p2, int p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager']/method[@name='setRecognizerThreadsCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setRecognizerThreadsCount", "(I)V", "GetSetRecognizerThreadsCount_IHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerInvoker, XamarinAbbyRTR.Droid")]
		void SetRecognizerThreadsCount (int p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager.RecognitionCallback']"
	[Register ("com/abbyy/mobile/ocr4/RecognitionManager$RecognitionCallback", "", "Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallbackInvoker")]
	public partial interface IRecognitionManagerRecognitionCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager.RecognitionCallback']/method[@name='onPrebuiltWordsInfoReady' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.ocr4.layout.MocrPrebuiltLayoutInfo']]"
		[Register ("onPrebuiltWordsInfoReady", "(Lcom/abbyy/mobile/ocr4/layout/MocrPrebuiltLayoutInfo;)V", "GetOnPrebuiltWordsInfoReady_Lcom_abbyy_mobile_ocr4_layout_MocrPrebuiltLayoutInfo_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallbackInvoker, XamarinAbbyRTR.Droid")]
		void OnPrebuiltWordsInfoReady (global::Com.Abbyy.Mobile.Ocr4.Layout.MocrPrebuiltLayoutInfo p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager.RecognitionCallback']/method[@name='onRecognitionProgress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.abbyy.mobile.ocr4.RecognitionManager.RecognitionWarning']]"
		[Register ("onRecognitionProgress", "(ILcom/abbyy/mobile/ocr4/RecognitionManager$RecognitionWarning;)Z", "GetOnRecognitionProgress_ILcom_abbyy_mobile_ocr4_RecognitionManager_RecognitionWarning_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallbackInvoker, XamarinAbbyRTR.Droid")]
		bool OnRecognitionProgress (int p0, global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRecognitionWarning p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='RecognitionManager.RecognitionCallback']/method[@name='onRotationTypeDetected' and count(parameter)=1 and parameter[1][@type='com.abbyy.mobile.ocr4.RecognitionManager.RotationType']]"
		[Register ("onRotationTypeDetected", "(Lcom/abbyy/mobile/ocr4/RecognitionManager$RotationType;)V", "GetOnRotationTypeDetected_Lcom_abbyy_mobile_ocr4_RecognitionManager_RotationType_Handler:Com.Abbyy.Mobile.Ocr4.IRecognitionManagerRecognitionCallbackInvoker, XamarinAbbyRTR.Droid")]
		void OnRotationTypeDetected (global::Com.Abbyy.Mobile.Ocr4.RecognitionManagerRotationType p0);

	}
}

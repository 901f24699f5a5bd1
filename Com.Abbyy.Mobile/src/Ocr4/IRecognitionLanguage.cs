using System;
using Android.Runtime;

namespace Com.Abbyy.Mobile.Ocr4 {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='IRecognitionLanguage']"
	[Register ("com/abbyy/mobile/ocr4/IRecognitionLanguage", "", "Com.Abbyy.Mobile.Ocr4.IRecognitionLanguageInvoker")]
	public interface IRecognitionLanguage : IJavaObject, IDisposable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='IRecognitionLanguage']/method[@name='getFileName' and count(parameter)=0]"
		string FileName {
			// Each property getter here maps to a Java getter through its Register name and JNI
			// signature, which must match the Java interface exactly.
			[Register ("getFileName", "()Ljava/lang/String;", "GetGetFileNameHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionLanguageInvoker, XamarinAbbyRTR.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='IRecognitionLanguage']/method[@name='hasDictionary' and count(parameter)=0]"
		bool HasDictionary {
			// Reported by the Java implementation on every read; nothing is cached on the managed
			// side.
			[Register ("hasDictionary", "()Z", "GetHasDictionaryHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionLanguageInvoker, XamarinAbbyRTR.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='IRecognitionLanguage']/method[@name='hasKeywords' and count(parameter)=0]"
		bool HasKeywords {
			[Register ("hasKeywords", "()Z", "GetHasKeywordsHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionLanguageInvoker, XamarinAbbyRTR.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='IRecognitionLanguage']/method[@name='isLanguagesGroup' and count(parameter)=0]"
		bool IsLanguagesGroup {
			// Name kept as in the Java method; the value comes from the implementing class.
			[Register ("isLanguagesGroup", "()Z", "GetIsLanguagesGroupHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionLanguageInvoker, XamarinAbbyRTR.Droid")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.abbyy.mobile.ocr4']/interface[@name='IRecognitionLanguage']/method[@name='getLanguageId' and count(parameter)=0]"
		int LanguageId {
			// Returned as a Java int, so it maps directly to a 32-bit C# int without conversion.
			[Register ("getLanguageId", "()I", "GetGetLanguageIdHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionLanguageInvoker, XamarinAbbyRTR.Droid")] get;
		}
	}

}

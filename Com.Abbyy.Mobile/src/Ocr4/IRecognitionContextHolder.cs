/*
 * Binds a Java interface with one member, close, which takes no arguments and returns nothing, so
 * managed code can release the holder.
 */
using System;
using Android.Runtime;

namespace Com.Abbyy.Mobile.Ocr4 {
	[Register ("com/abbyy/mobile/ocr4/RecognitionContextHolder", "", "Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolderInvoker")]
	public interface IRecognitionContextHolder : IJavaObject, IDisposable {
		
		[Register ("close", "()V", "GetCloseHandler:Com.Abbyy.Mobile.Ocr4.IRecognitionContextHolderInvoker, XamarinAbbyRTR.Droid")]
		void Close ();

	}

}

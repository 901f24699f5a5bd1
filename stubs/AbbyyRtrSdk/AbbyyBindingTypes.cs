// Stand-in for the classes of the ABBYY Real-Time Recognition SDK binding that Com.Abbyy.Mobile names but does
// not hold (layouts, images, contexts, text lines of the Rtr and Ocr4 packages), written from
// Com.Abbyy.Mobile's and LorviNo.Droid's calls: binding peers whose members read the Java object's fields.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Abbyy.Mobile.Ocr4
{
    [Register("com/abbyy/mobile/ocr4/NV21Image", DoNotGenerateAcw = true)]
    public sealed class NV21Image : Java.Lang.Object
    {
        internal NV21Image(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/ImageLoadingOptions", DoNotGenerateAcw = true)]
    public sealed class ImageLoadingOptions : Java.Lang.Object
    {
        internal ImageLoadingOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/RecognitionContext", DoNotGenerateAcw = true)]
    public sealed class RecognitionContext : Java.Lang.Object
    {
        internal RecognitionContext(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/SizedInputStream", DoNotGenerateAcw = true)]
    public sealed class SizedInputStream : Java.Lang.Object
    {
        internal SizedInputStream(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/UserRecognitionLanguage", DoNotGenerateAcw = true)]
    public sealed class UserRecognitionLanguage : Java.Lang.Object
    {
        internal UserRecognitionLanguage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/RecognitionContextHolderImpl", DoNotGenerateAcw = true)]
    public class RecognitionContextHolderImpl : Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/abbyy/mobile/ocr4/RecognitionContextHolderImpl", typeof(RecognitionContextHolderImpl));

        protected RecognitionContextHolderImpl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override JniPeerMembers JniPeerMembers => _members;

        [Register("close", "()V", "GetCloseHandler")]
        public virtual unsafe void Close()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("close.()V", this, null);
        }
    }
}

namespace Com.Abbyy.Mobile.Ocr4.Layout
{
    [Register("com/abbyy/mobile/ocr4/layout/MocrLayout", DoNotGenerateAcw = true)]
    public sealed class MocrLayout : Java.Lang.Object
    {
        internal MocrLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/layout/MocrBarcode", DoNotGenerateAcw = true)]
    public sealed class MocrBarcode : Java.Lang.Object
    {
        internal MocrBarcode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/layout/MocrBusinessCard", DoNotGenerateAcw = true)]
    public sealed class MocrBusinessCard : Java.Lang.Object
    {
        internal MocrBusinessCard(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/layout/MocrImageRegion", DoNotGenerateAcw = true)]
    public sealed class MocrImageRegion : Java.Lang.Object
    {
        internal MocrImageRegion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/layout/MocrPrebuiltLayoutInfo", DoNotGenerateAcw = true)]
    public sealed class MocrPrebuiltLayoutInfo : Java.Lang.Object
    {
        internal MocrPrebuiltLayoutInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/layout/MocrTextAreasOnPhoto", DoNotGenerateAcw = true)]
    public sealed class MocrTextAreasOnPhoto : Java.Lang.Object
    {
        internal MocrTextAreasOnPhoto(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/ocr4/layout/MocrTextLine", DoNotGenerateAcw = true)]
    public sealed class MocrTextLine : Java.Lang.Object
    {
        internal MocrTextLine(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Com.Abbyy.Mobile.Rtr
{
    [Register("com/abbyy/mobile/rtr/ITextCaptureService$TextLine", DoNotGenerateAcw = true)]
    public sealed class TextCaptureServiceTextLine : Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/abbyy/mobile/rtr/ITextCaptureService$TextLine", typeof(TextCaptureServiceTextLine));

        internal TextCaptureServiceTextLine(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override JniPeerMembers JniPeerMembers => _members;

        [Register("Text")]
        public string Text => JNIEnv.GetString(_members.InstanceFields.GetObjectValue("Text.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);

        [Register("Quadrangle")]
        public Android.Graphics.Point[] Quadrangle => (Android.Graphics.Point[])JNIEnv.GetArray(
            _members.InstanceFields.GetObjectValue("Quadrangle.[Landroid/graphics/Point;", this).Handle, JniHandleOwnership.TransferLocalRef, typeof(Android.Graphics.Point));
    }

    [Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI$Warning", DoNotGenerateAcw = true)]
    public sealed class RecognitionCoreAPIWarning : Java.Lang.Enum
    {
        internal RecognitionCoreAPIWarning(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/rtr/IRecognitionCoreAPI$TextBlock", DoNotGenerateAcw = true)]
    public sealed class RecognitionCoreAPITextBlock : Java.Lang.Object
    {
        internal RecognitionCoreAPITextBlock(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/rtr/IDataCaptureService$DataScheme", DoNotGenerateAcw = true)]
    public sealed class DataCaptureServiceDataScheme : Java.Lang.Object
    {
        internal DataCaptureServiceDataScheme(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/rtr/IDataCaptureService$DataField", DoNotGenerateAcw = true)]
    public sealed class DataCaptureServiceDataField : Java.Lang.Object
    {
        internal DataCaptureServiceDataField(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("com/abbyy/mobile/rtr/IDataCaptureService$CharInfo", DoNotGenerateAcw = true)]
    public sealed class DataCaptureServiceCharInfo : Java.Lang.Object
    {
        internal DataCaptureServiceCharInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

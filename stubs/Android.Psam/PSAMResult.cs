// Stand-in for the PSAM device library's result class (android.psam.PSAMResult) that the
// PSAMManager binding of LorviNo.Android.Psam returns. Only its binding side is here: the device library's Java
// classes are not, so PSAMManager's calls fail as on a device without that library.
using System;
using Android.Runtime;

namespace Android.Psam
{
    [Register("android/psam/PSAMResult", DoNotGenerateAcw = true)]
    public class PSAMResult : Java.Lang.Object
    {
        protected PSAMResult(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

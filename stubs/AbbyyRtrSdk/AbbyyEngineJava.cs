// Stand-in for the Java side of the ABBYY Real-Time Recognition SDK: its Engine class, whose
// load() checks the licence named by the app. No licence is valid for this stand-in, so load()
// always refuses with the SDK's Engine$LicenseException, which Com.Abbyy.Mobile's binding hands on as its own
// Engine.LicenseException. The SDK's other classes are not here, so using them fails as a device
// without the SDK does.
using Android.Runtime;

[assembly: JavaClassProvider(typeof(Com.Abbyy.Mobile.AbbyyEngineJava))]

namespace Com.Abbyy.Mobile
{
    internal sealed class AbbyyEngineJava : IJavaClassProvider
    {
        private const string LicenseException = "com/abbyy/mobile/rtr/Engine$LicenseException";

        public void DefineClasses()
        {
            JavaVm.DefineClass(LicenseException, "java/lang/Exception");
            JavaVm.DefineClass("com/abbyy/mobile/rtr/Engine")
                .StaticMethod("load.(Landroid/content/Context;Ljava/lang/String;)Lcom/abbyy/mobile/rtr/Engine;", args =>
                {
                    var licenseFile = (args[1] as JavaInstance)?.State as string;
                    throw JavaVm.Throw(LicenseException, "Invalid license: the license '" + licenseFile + "' is not valid for this application");
                });
        }
    }
}

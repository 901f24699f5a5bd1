// Stand-in for MvvmCross (Mvx): the static entry point to the IoC provider that the setup creates.
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        /// <summary>
        /// Set once by the setup (the Android side's MvxAndroidSetup or a test) to the provider it
        /// builds, e.g. AutofacMvxIocProvider.
        /// </summary>
        public static IMvxIoCProvider IoCProvider { get; set; }

        public static T Resolve<T>() where T : class
        {
            return IoCProvider.Resolve<T>();
        }
    }
}

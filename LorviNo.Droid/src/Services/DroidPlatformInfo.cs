/*
 * Reports Android as the operating-system vendor to the shared code.
 */
using LorviNo.Core.Configuration;

namespace LorviNo.Droid.Services
{
    public class DroidPlatformInfo : IPlatformInfo
    {
        public OsVendor Vendor => OsVendor.Android;
    }
}

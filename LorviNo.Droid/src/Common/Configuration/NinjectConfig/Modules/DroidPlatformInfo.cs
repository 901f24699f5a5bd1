/*
 * Implements the core platform-info contract by always reporting Android as the vendor.
 */
using LorviNo.Core.Configuration;

namespace LorviNo.Droid.Common.Configuration.NinjectConfig.Modules
{
    public class DroidPlatformInfo : IPlatformInfo
    {
        public OsVendor Vendor => OsVendor.Android;
    }
}

/*
 * Reports which mobile OS vendor, iOS or Android, the app runs on.
 */
namespace LorviNo.Core.Configuration
{
  public interface IPlatformInfo
  {
    OsVendor Vendor { get; }
  }

  public enum OsVendor
  {
    iOS,
    Android
  }
}

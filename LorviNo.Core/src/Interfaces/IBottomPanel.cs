/*
 * Panel contract with a resend-available flag and a write-only seconds-left value.
 */
namespace LorviNo.Core.Interfaces
{
  public interface IBottomPanel
  {
    bool IsResendAvailable { get; set; }
    int SecondsLeftValue { set; }
  }
}

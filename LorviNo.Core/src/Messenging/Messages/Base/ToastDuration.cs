/*
 * Toast durations as fixed integers: Long is zero, Short and Indefinite are negative.
 */
namespace LorviNo.Core.Messenging.Messages.Base
{
  public enum ToastDuration
  {
    Short = -1,
    Long = 0,
    Indefinite = -2
  }
}

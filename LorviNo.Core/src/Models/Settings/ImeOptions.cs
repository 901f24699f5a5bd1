/*
 * Keyboard action for an input field: move to next, or done.
 */
namespace LorviNo.Core.Models.Settings
{
  public enum ImeOptions
  {
    Next,
    Done
  }
}

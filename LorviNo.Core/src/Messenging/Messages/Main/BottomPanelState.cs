/*
 * Two states of the bottom panel: visible or collapsed.
 */
namespace LorviNo.Core.Messenging.Messages.Main
{
  public enum BottomPanelState
  {
    Visible,
    Collapsed
  }
}

/*
 * Shows or hides the tasks panel and reports whether it is visible.
 */
namespace LorviNo.Core.Interfaces
{
  public interface IBottomPanelAnimator
  {
    bool IsPanelVisible { get; }

    void HideTasksPanel();
    void ShowTasksPanel();
  }
}

/*
 * Exposes the command to run when a task title is clicked.
 */
using System.Windows.Input;

namespace LorviNo.Core.Interfaces
{
  public interface ITaskCollapser
  {
    ICommand TitleClickedCommand { get; }
  }
}

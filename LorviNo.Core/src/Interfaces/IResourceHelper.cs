/*
 * Supplies integer style identifiers for standard and task-in-progress confirm dialogs.
 */
namespace LorviNo.Core.Interfaces
{
  public interface IResourceHelper
  {
    int StandardConfirmDialogStyle { get; }
    int TaskInProgressConfirmDialogStyle { get; }
  }
}

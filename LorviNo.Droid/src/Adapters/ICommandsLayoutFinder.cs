using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Droid.Adapters
{
    /// <summary>
    /// Gives the item layout of a task step.
    /// </summary>
    public interface ICommandsLayoutFinder
    {
        int FindLayoutId(BaseTaskCommand command);
    }
}

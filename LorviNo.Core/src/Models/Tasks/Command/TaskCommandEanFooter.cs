/*
 * Marks the end of an EAN section as a non-expandable row. Its proceed action is the command
 * passed in at construction and cannot be replaced later.
 */
using System.Windows.Input;

namespace LorviNo.Core.Models.Tasks.Command
{
    public sealed class TaskCommandEanFooter : TaskCommand
    {
        public TaskCommandEanFooter(ICommand proceedCommand)
        {
            OptionType = LorviNo.Core.Models.Tasks.OptionType.EanFooter;
            ProceedCommand = proceedCommand;
        }

        public override bool IsExpandableCommand => false;

        public override ICommand ProceedCommand { get; }
    }
}

/*
 * Placeholder row that is created already completed and uploaded, and it overrides both
 * expandability and expansion to false.
 */
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandEmpty : TaskCommand
    {
        public TaskCommandEmpty()
        {
            OptionType = LorviNo.Core.Models.Tasks.OptionType.Empty;
            IsCompleted = true;
            IsUploaded = true;
        }

        public override bool IsExpandableCommand => false;

        public override bool IsExpanded => false;
    }
}

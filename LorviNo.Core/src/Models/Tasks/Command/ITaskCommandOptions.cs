/*
 * Lets a command with selectable options apply the input state, switch summary mode and test
 * whether it holds an option.
 */
namespace LorviNo.Core.Models.Tasks.Command
{
    public interface ITaskCommandOptions
    {
        public bool ShouldIgnorePath { get; }
    
        void ApplyInputStateToOptions();
        void SetIsSummaryOption(bool isSummary);
        bool ContainsOption(SelectableOption option);
    }
}

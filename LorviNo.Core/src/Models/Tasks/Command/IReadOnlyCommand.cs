namespace LorviNo.Core.Models.Tasks.Command
{
    /// <summary>
    /// A step that is only read or watched and takes no answer.
    /// </summary>
    public interface IReadOnlyCommand
    {
    }
}

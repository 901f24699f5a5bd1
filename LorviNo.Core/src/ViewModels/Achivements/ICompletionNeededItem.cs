/*
 * Marks an item that reports whether it is completed.
 */
namespace LorviNo.Core.ViewModels.Achivements
{
    public interface ICompletionNeededItem
    {
        bool IsCompleted { get; }
    }
}

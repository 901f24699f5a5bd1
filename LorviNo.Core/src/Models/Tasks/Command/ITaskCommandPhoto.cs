/*
 * Contract for a task command that collects photos. It exposes the bindable collection of taken
 * photos, the take-photo command and its button text, the count limits, and a completion check.
 */
using System.Windows.Input;
using MvvmCross.ViewModels;

namespace LorviNo.Core.Models.Tasks.Command
{
    public interface ITaskCommandPhoto
    {
        MvxObservableCollection<TakenPhoto> TakenPhotosCollection { get; }
        string TakePhotoButtonText { get; set; }
        ICommand TakePhotoCommand { get; }
        bool PhotosCollectionVisible { get; }
        int MinPhotosCount { get; }
        int MaxPhotosCount { get; }
        string PhotosCount { get; set; }
        bool PhotoDisabled { get; }

        void CheckIsCompleted();
    }
}

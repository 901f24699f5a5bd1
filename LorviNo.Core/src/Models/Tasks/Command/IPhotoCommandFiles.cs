/*
 * Gives a command's observable list of photo files and the editable text of its take-photo button.
 */
using System.Collections.ObjectModel;

namespace LorviNo.Core.Models.Tasks.Command
{
  public interface IPhotoCommandFiles
  {
    ObservableCollection<File> Files { get; }
    string TakePhotoButtonText { get; set; }
  }
}

/*
 * Marks a task command that carries an observable list of files, which ICommandsService's file
 * upload requires.
 */
using System.Collections.ObjectModel;

namespace LorviNo.Core.Models.Tasks.Command
{
  public interface ITaskFileCommand
  {
    ObservableCollection<File> Files { get; }
  }
}

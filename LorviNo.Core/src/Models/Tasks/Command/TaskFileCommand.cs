/*
 * Base for task commands that carry files. The parameterless constructor creates an empty Files
 * collection; the other seeds an MvxObservableCollection from the given list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;

namespace LorviNo.Core.Models.Tasks.Command
{
    public abstract class TaskFileCommand : TaskCommand
    {
        public TaskFileCommand()
        {
            Files = new ObservableCollection<File>();
        }

        public TaskFileCommand(IList<File> files)
        {
            Files = new MvxObservableCollection<File>(files);
        }

        /// <summary>
        /// Getter-only, so subclasses add to the collection rather than replace it, as
        /// TaskCommandProductList does with photo files.
        /// </summary>
        public ObservableCollection<File> Files { get; }
    }
}

/*
 * Footer model for a repeat-command view. It reads limits and items from the
 * CommandDuplicateViewModel it was given, decides whether more items may be added and whether the
 * repetition is complete, and closes that view model when proceeding. Its computed flags do not
 * refresh themselves. RaiseAddInputChange must be called after the item collection changes so that
 * bound views re-read IsAddingDisabled and IsDuplicateCompleted.
 */
using System.Linq;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Duplicate;
using LorviNo.Core.Models.Base;
using LorviNo.Core.ViewModels.Duplicate;

namespace LorviNo.Core.Models.Duplicate
{
    public class DuplicateFooter : BindableObject
    {
        private readonly CommandDuplicateViewModel _commandDuplicateViewModel;
        private bool _inputDisabled;

        public DuplicateFooter(CommandDuplicateViewModel commandDuplicateViewModel)
        {
            _commandDuplicateViewModel = commandDuplicateViewModel;
            // Copies the view model's InputDisabled once at construction. Later changes on the
            // view model are not followed here.
            InputDisabled = _commandDuplicateViewModel.InputDisabled;
        }

        public IMvxCommand AddDuplicatedObjectCommand
        {
            get
            {
                // A new builder and a new command are created on every read of this property.
                var builder = new AddDuplicateObjectCommandBuilder(this, _commandDuplicateViewModel);
                return builder.BuildCommand();
            }
        }

        public bool IsAddingDisabled
        {
            get
            {
                if (_inputDisabled)
                    return true;
                // A MaxTimes of zero on the view model means no limit. Otherwise the item count is
                // compared with the task's MaxTimes; for example, 3 items against a MaxTimes of 3
                // disables adding.
                return _commandDuplicateViewModel.MaxTimes != 0 &&
                       _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection.Count() >=
                       _commandDuplicateViewModel.TaskCommandDuplicate.MaxTimes;
            }
        }

        public bool InputDisabled
        {
            get { return _inputDisabled; }
            set
            {
                _inputDisabled = value;
                OnPropertyChanged(nameof(InputDisabled));
            }
        }

        public IMvxCommand ProceedCommand
            => new MvxCommand(() => ProceedCommandAction());

        /// <summary>
        /// Executing this command only re-announces the two computed flags. It does not close
        /// anything.
        /// </summary>
        public IMvxCommand DisabledProceedCommand
            => new MvxCommand(() => RaiseAddInputChange());

        private void ProceedCommandAction()
        {
            // The view model is closed first, and then the completion result is written to the
            // task.
            _commandDuplicateViewModel.CloseCommand.Execute();
            _commandDuplicateViewModel.TaskCommandDuplicate.IsCompleted = IsDuplicateCompleted;
        }

        public bool IsDuplicateCompleted
        {
            get
            {
                // Complete when the item count reaches MinTimes and every item reports completed.
                // With no items and a MinTimes of 0 this is true, because All on an empty sequence
                // returns true.
                return _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection.Count >=
                       _commandDuplicateViewModel.TaskCommandDuplicate.MinTimes
                       && _commandDuplicateViewModel.TaskCommandDuplicate.DuplicatedItemsCollection
                           .All(x => x.IsCompleted);
            }
        }

        public string ButtonName
        {
            get;
            set;
        }

        public void RaiseAddInputChange()
        {
            OnPropertyChanged(nameof(IsAddingDisabled));
            OnPropertyChanged(nameof(IsDuplicateCompleted));
        }
    }
}

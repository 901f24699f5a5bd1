/*
 * Base for option-based task commands that keeps the options in an observable collection and,
 * after completion or collapse, publishes messenger updates for the group content or the current
 * path. The two publishing hooks skip commands whose options do not steer the path, as well as
 * incomplete and summary commands.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Services;


namespace LorviNo.Core.Models.Tasks.Command
{
    public abstract class TaskCommandOptions : TaskCommand
    {
        public TaskCommandOptions(IList<SelectableOption> options)
        {
            // A null list yields an empty collection, so Options is never null.
            Options = new MvxObservableCollection<SelectableOption>(options ?? new List<SelectableOption>());
        }

        public MvxObservableCollection<SelectableOption> Options { get; }

        /// <summary>
        /// A checked option wins; otherwise the option whose BackendId text equals Answer.
        /// </summary>
        public SelectableOption SelectedOption =>
            Options.FirstOrDefault(o => o.IsChecked) ??
            Options.FirstOrDefault(o => o.BackendId.ToString() == Answer);

        public bool ShouldIgnorePath
        {
            get
            {
                // Count and checkbox commands never steer the path; rate commands steer it only
                // when IsNps is set.
                switch ((TaskCommand)this)
                {
                    case TaskCommandCount _:
                    case TaskCommandCheckbox _:
                        return true;
                    case TaskCommandRate tcr:
                        return !tcr.IsNps;
                    default:
                        return false;
                }
            }
        }

        public override void OnCompleted()
        {
            base.OnCompleted();

            if (ShouldIgnorePath)
            {
                return;
            }

            if (IsCompleted == false)
            {
                return;
            }

            // The group content update is only sent for group commands; the path update below has
            // no such check.
            if (IsGroupCommand == false)
            {
                return;
            }

            if (IsSummaryCommand)
            {
                return;
            }

            ServicesLocation.Messenger.Publish(new UpdateGroupContentMessage(this));
        }


        protected override void OnCollapsingStarted()
        {
            base.OnCollapsingStarted();

            if (ShouldIgnorePath)
            {
                return;
            }

            if (IsCompleted == false)
            {
                return;
            }

            if (IsSummaryCommand)
            {
                return;
            }

            ServicesLocation.Messenger.Publish(new UpdateCurrentPathMessage(this));
        }
    }
}

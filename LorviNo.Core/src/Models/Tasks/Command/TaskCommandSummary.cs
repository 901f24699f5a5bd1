/*
 * A summary step that collects other steps in `SubtasksCollection` and always shows a fixed
 * localized title. Its completion is worked out on demand from the sub-steps. Collapsing it copies
 * `IsCompleted` into `IsUploaded` and empties the collection, with no call to the server upload.
 */
using System.Linq;
using System.Windows.Input;
using Autofac.Core;
using AutoMapper;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskCommandSummary)]
    public class TaskCommandSummary : TaskCommand
    {
        public TaskCommandSummary()
        {
            OptionType = OptionType.Summary;
            SubtasksCollection = new MvxObservableCollection<TaskCommand>();
        }

        public override string Title
        {
            get
            {
                return UserInterface.CommandTitle_Summary;
            }
            set { base.Title = value; }
        }

        public MvxObservableCollection<TaskCommand> SubtasksCollection { get; }

        protected override void OnCollapsingStarted()
        {
            // Replaces the base collapse handling entirely: no upload runs and no warning sidebar
            // appears.
            IsUploaded = IsCompleted;
            SubtasksCollection.Clear();
            ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
        }

        [Newtonsoft.Json.JsonIgnore]
        public ICommand CheckCompleteCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Example: two required completed steps and one incomplete optional step give
                    // true. An empty collection also gives true, because `All` is true on no
                    // items.
                    IsCompleted = SubtasksCollection.All(x => !x.IsRequired || x.IsCompleted);
                });
            }


        }

        public override void OnCommandDisplayed()
        {
            base.OnCommandDisplayed();
            // Each time the summary is shown, sub-steps that implement `ITaskCommandOptions` are
            // switched into summary mode.
            foreach (var optionAble in SubtasksCollection.Where(t => t is ITaskCommandOptions).Select(t => t as ITaskCommandOptions))
            {
                optionAble.SetIsSummaryOption(true);
            }
        }
    }
}

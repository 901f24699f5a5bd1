/*
 * Group command built from the presentation model's SubprocessCommands; it counts as complete when
 * every subtask passes CheckCompleted and as uploaded when every subtask is uploaded.
 * DuplicateSetId, ContainingTask and IsUploaded are pushed down to the children, and answers,
 * media uploads and clones are all produced by walking them. InitBase fills Subtasks and
 * SubtasksCollection together, and CloneOriginalData keeps items that exist only in Subtasks out
 * of the clone's SubtasksCollection. When a completed group collapses it publishes a path update
 * if it holds choice-type subtasks and, after 500 ms, asks for a task-info completion check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.Group)]
    public class TaskCommandGroup : TaskCommand<TaskCommandGroupPresentationModel>
    {
        public TaskCommandGroup()
        {
            // Required by default.
            IsRequired = true;
            OptionType = OptionType.Group;
            SubtasksCollection = new MvxObservableCollection<TaskCommand>();
            Subtasks = new List<TaskCommand>();
        }

        /// <summary>
        /// When true, the title comes from the subtasks' group name instead of Model.Name.
        /// </summary>
        public bool IsOldGroup { get; set; }

        public List<TaskCommand> Subtasks { get; }
        public MvxObservableCollection<TaskCommand> SubtasksCollection { get; }

        public override string Title
        {
            get
            { 
                if (!IsOldGroup)
                {
                    return Model.Name;
                }
                // Uses the first subtask that carries a group name; if none does, the generic
                // group title from the resources is used.
                TaskCommand firstCommand = SubtasksCollection.FirstOrDefault(i => i.BaseModel.GroupName != null);
                return firstCommand?.BaseModel.GroupName ?? UserInterface.CommandGroup_Title;
            }
            set => base.Title = value;
        }

        /// <summary>
        /// Unlike ContainingTask and IsUploaded, this value is pushed into both Subtasks and
        /// SubtasksCollection.
        /// </summary>
        public  override int? DuplicateSetId
        {
            get => base.DuplicateSetId;
            set
            {
                base.DuplicateSetId = value;
                foreach (TaskCommand subtaskModel in SubtasksCollection)
                {
                    subtaskModel.DuplicateSetId = value;
                }

                foreach (var subtaskModel in Subtasks)
                {
                    subtaskModel.DuplicateSetId = value;
                }
            }
        }

        /// <summary>
        /// Passes the same weak reference to the visible subtasks only, not to the extra entries in
        /// Subtasks.
        /// </summary>
        public override WeakReference<TaskModelLight> ContainingTask
        {
            get => base.ContainingTask;
            set
            {
                base.ContainingTask = value;
                foreach (var subtask in SubtasksCollection)
                {
                    subtask.ContainingTask = ContainingTask;
                }
            }
        }

        [JsonIgnore]
        public ICommand GroupItemSelectedCommand => new Commands.Tasks.GroupItemSelectedCommandBuilder(this).BuildCommand();

        /// <summary>
        /// Disabled input forces the group to incomplete whatever its subtasks hold.
        /// </summary>
        [JsonIgnore]
        public virtual ICommand CheckCompleteCommand =>
            new MvxCommand(() =>
            {
                if (InputDisabled)
                {
                    IsCompleted = false;
                    return;
                }

                IsCompleted = SubtasksCollection.All(CheckCompleted);
            });

        public override bool IsCompleted
        {
            // Recomputed from the subtasks on every read; the value the setter stores in the base
            // is not read by this getter.
            get => InputDisabled ? false : SubtasksCollection.All(CheckCompleted);

            set => base.IsCompleted = value;
        }

        public override bool IsUploaded
        {
            get => GetIsUploaded();

            // Pushes the flag into SubtasksCollection only; reads still come from the subtasks, so
            // setting true on an empty group still reads false.
            set
            {
                base.IsUploaded = value;
                foreach (var subtaskModel in SubtasksCollection)
                {
                    subtaskModel.IsUploaded = value;
                }
            }
        }

        public override bool HasIncorrectNotRequiredAnswers()
        {
            return SubtasksCollection.Any(i => i.HasIncorrectNotRequiredAnswers());
        }

        /// <summary>
        /// Read-only and forbidden subtasks always pass. The radio checks match exact types, so
        /// plain and dynamic radios must be answered even when optional, while other kinds,
        /// including other radio subclasses, must be answered only if required. Example: an
        /// answered required text field plus an unanswered optional radio makes the group
        /// incomplete.
        /// </summary>
        private bool CheckCompleted(TaskCommand taskCommand)
        {
            if (taskCommand is IReadOnlyCommand)
            {
                return true;
            }

            if (taskCommand.IsForbidden)
            {
                return true;
            }

            //nie chodzi o dynamic radio
            if ((taskCommand is TaskCommandRadio tcrr) && tcrr.GetType() == typeof(TaskCommandRadio))
            {
                return tcrr.IsCompleted;
            }
            if ((taskCommand is TaskCommandRadio tcr) && tcr.GetType() == typeof(TaskCommandDynamicRadio))
            {
                return tcr.IsCompleted;
            }

            return !taskCommand.IsRequired || taskCommand.IsCompleted;
        }

        /// <summary>
        /// Each subprocess command is copied, linked to this group through ParentCommandId, added
        /// to both lists and then initialised; one content-update message follows once all are
        /// added.
        /// </summary>
        public override void InitBase(TaskCommandGroupPresentationModel model)
        {
            base.InitBase(model);

            foreach (var baseTaskCommandGroup in model.SubprocessCommands)
            {
                var subTask = baseTaskCommandGroup.CopyCommand();
                subTask.BaseModel.ParentCommandId = CommandId;
                SubtasksCollection.Add(subTask);
                Subtasks.Add(subTask);
                subTask.CommandsInitialized();
            }
            
            ServicesLocation.Messenger.Publish(new UpdateGroupContentMessage(this));
        }

        public override bool GetIsUploaded()
        {
            // A group with no visible subtasks never counts as uploaded.
            if (SubtasksCollection != null && SubtasksCollection.Any())
            {
                return SubtasksCollection.All(c => c.IsUploaded);
            }

            return false;
        }

        /// <summary>
        /// Async void, so callers do not wait for the delayed message; an incomplete group
        /// publishes nothing.
        /// </summary>
        protected override async void OnCollapsingStarted()
        {
            base.OnCollapsingStarted();
            if (!IsCompleted)
            {
                return;
            }

            // The path update is requested only when the group holds bool, radio or rate subtasks.
            if (SubtasksCollection.OfType<TaskCommandBool>().Any() ||
                SubtasksCollection.OfType<TaskCommandRadio>().Any() ||
                SubtasksCollection.OfType<TaskCommandRate>().Any())
            {
                ServicesLocation.Messenger.Publish(new UpdateCurrentPathMessage(this));
            }

            await Task.Delay(500);
            ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
        }

        public async override Task UploadMediaFiles()
        {
            // Only completed subtasks upload media, one after another, each first given the
            // group's LocationId.
            foreach (TaskCommand subtask in SubtasksCollection.Where(i => i.IsCompleted))
            {
                subtask.LocationId = LocationId;
                await subtask.UploadMediaFiles();
            }
        }

        /// <summary>
        /// Virtual so a subclass can have CloneOriginalData build an instance of its own type.
        /// </summary>
        protected virtual TaskCommandGroup NewGroupCommand => new TaskCommandGroup();
        /// <summary>
        /// Clones are flagged IsGroupCommand; visible subtasks go into both lists of the new group,
        /// while entries found only in Subtasks are added to the new Subtasks alone.
        /// </summary>
        public override async Task<TaskCommand> CloneOriginalData()
        {
            var groupCommand = NewGroupCommand;
            

            foreach (var taskCommandGroup in SubtasksCollection)
            {
                var existing = await taskCommandGroup.CloneOriginalData();
                existing.IsGroupCommand = true;
                groupCommand.SubtasksCollection.Add(existing);
                groupCommand.Subtasks.Add(existing);
            }

            foreach (var baseTaskCommandGroup in Subtasks.Where(s => !SubtasksCollection.Contains(s)))
            {
                var existing = await baseTaskCommandGroup.CloneOriginalData();
                existing.IsGroupCommand = true;
                groupCommand.Subtasks.Add(existing);
            }

            return groupCommand;
        }
        public override IEnumerable<AnswerItem> ResponseAnswerItem()
        {
            List<AnswerItem> items = new List<AnswerItem>();
            // Forbidden subtasks are included alongside completed ones, and their answers follow
            // the subtask order.
            foreach (TaskCommand taskCommand in SubtasksCollection.Where(i => i.IsCompleted || i.IsForbidden))
            {
                items.AddRange(taskCommand.ResponseAnswerItem());
            }

            return items;
        }
    }
}

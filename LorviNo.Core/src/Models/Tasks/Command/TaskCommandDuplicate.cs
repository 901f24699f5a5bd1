/*
 * Manages a repeatable group of subtasks: each DuplicateItem in DuplicatedItemsCollection holds
 * one copy of the subtasks. The command is completed when at least MinTimes items exist and every
 * item is completed. Any change to the collection re-links subtasks to the containing task and
 * reruns that check. When the model names a driving command, an integer completion message from
 * that command sets both MinTimes and MaxTimes and trims extra items. Answers come from the first
 * subtask of each item and are tagged with that subtask's command id.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Duplicate;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandDuplicate)]
    public class TaskCommandDuplicate : TaskCommand<TaskCommandDuplicatedPresentationModel>
    {
        private MvxSubscriptionToken maxCountToken;

        public TaskCommandDuplicate()
        {
            IsRequired = true;
            OptionType = OptionType.Duplicate;
            DuplicatedItemsCollection = new MvxObservableCollection<DuplicateItem>();
            // Items can be added or removed after construction, so this handler keeps
            // ContainingTask and completion in step with the list.
            DuplicatedItemsCollection.CollectionChanged += ItemsCollectionOnCollectionChanged;
        }

        private void ItemsCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            SetContainingTaskForSubtasks();
            RaiseCompleteCheck();
        }

        private void SetContainingTaskForSubtasks()
        {
            foreach (var duplicateItem in DuplicatedItemsCollection)
            {
                foreach (var subTask in duplicateItem.SubtasksCollection)
                {
                    subTask.ContainingTask = ContainingTask;
                }
            }
        }

        public override bool HasIncorrectNotRequiredAnswers()
        {
            // Looks through the subtasks of every item, not only the first one.
            return DuplicatedItemsCollection.SelectMany(i => i.SubtasksCollection).Any(s => s.HasIncorrectNotRequiredAnswers());
        }

        public override void InitBase(TaskCommandDuplicatedPresentationModel model)
        {
            base.InitBase(model);

            // A driving command id of zero means none, so no subscription is taken.
            if (model.MaxDuplicationPerLocationProvidedByCommand != 0)
            {
                this.maxCountToken = ServicesLocation.Messenger.Subscribe<CommandCompletedMessage<int>>(OnMaxDuplicationMessageArrive);
            }
        }

        private void OnMaxDuplicationMessageArrive(CommandCompletedMessage<int> obj)
        {
            if (InputDisabled)
            {
                return;
            }

            // Messages from all integer-answer commands arrive here, such as the checked-option
            // count from TaskCommandCheckbox; only the configured command's message is used.
            if (obj.CommandId == Model.MaxDuplicationPerLocationProvidedByCommand)
            {
                Model.MinTimes = obj.Answer;
                Model.MaxTimes = obj.Answer;

                if (DuplicatedItemsCollection.Count > Model.MaxTimes)
                {
                    // For example, five items and an answer of 3 remove two items starting at
                    // index 3, keeping the first three.
                    int removeCount = DuplicatedItemsCollection.Count - Model.MaxTimes;
                    DuplicatedItemsCollection.RemoveRange(Model.MaxTimes, removeCount);
                }
                else
                {
                    // Nothing is removed in this branch, so the check runs directly against the
                    // new MinTimes.
                    RaiseCompleteCheck();
                }
            }
        }

        public string ButtonName => !string.IsNullOrEmpty(DuplicatedItemName)
            ? Resources.UserInterface.TaskForm_Add + " " + DuplicatedItemName
            : Resources.UserInterface.TaskForm_Add + " " + Resources.UserInterface.TaskForm_Next;

        public TaskState TaskState { get; set; }

        public int TasksCompletedPercentage { get; set; }

        public string TasksCompletedTitle { get; set; }

        public MvxObservableCollection<DuplicateItem> DuplicatedItemsCollection { get; }

        public TaskCommand DuplicateItemTemplate { get; set; }
        public int MaxTimes
        {
            get => Model.MaxTimes;
            set => Model.MaxTimes = value;
        }
        public int MinTimes
        {
            get => Model.MinTimes;
            set => Model.MinTimes = value;
        }
        public int? DuplicatedCommandId
        {
            get => Model.DuplicatedCommandId;
            set => Model.DuplicatedCommandId = value;
        }
        public int? DuplicatedCommandGroupId
        {
            get => Model.DuplicatedCommandGroupId;
            set => Model.DuplicatedCommandGroupId = value;
        }

        public IEnumerable<TaskCommand> ItemsSource { get; set; }

        public void RaiseCompleteCheck()
        {
            var isCompletedValue = IsCompleted;
            // An empty collection with MinTimes 0 counts as completed, since All is true for no
            // items.
            IsCompleted = DuplicatedItemsCollection.Count >= MinTimes
                          && DuplicatedItemsCollection.All(x => x.IsCompleted);

            // Only a change from completed to not completed clears the uploaded flag.
            if (IsCompleted == false && isCompletedValue == true && IsUploaded)
            {
                IsUploaded = false;
            }
        }

        public override async Task UploadMediaFiles()
        {
            foreach (var item in DuplicatedItemsCollection)
            {
                // ToList takes a copy, so changes to the subtasks during the awaits do not break
                // the loop; uploads run one after another.
                foreach (var subTask in item.SubtasksCollection.ToList())
                {
                    await subTask.UploadMediaFiles();
                }
            }
        }

        public override void OnCommandRemovedFromCommandsList()
        {
            base.OnCommandRemovedFromCommandsList();
            if (this.maxCountToken != null)
            {
                ServicesLocation.Messenger.Unsubscribe<CommandCompletedMessage<int>>(this.maxCountToken);
            }
        }

        public override IEnumerable<AnswerItem> ResponseAnswerItem()
        {
            var answerItemList = new List<AnswerItem>();

            foreach (DuplicateItem item in DuplicatedItemsCollection)
            {
                // Only the first subtask of each item contributes; items without subtasks or with
                // a null answer are skipped.
                TaskCommand chosenOption = item.SubtasksCollection.FirstOrDefault();
                var answer = chosenOption?.ResponseAnswerItem();

                if (answer != null)
                {
                    foreach (AnswerItem answerItem in answer)
                    {
                        answerItem.ParentCommandId = chosenOption.CommandId;
                    }

                    answerItemList.AddRange(answer);
                }
            }

            return answerItemList;
        }
    }
}

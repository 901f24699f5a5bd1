/*
 * Models one task step as a bindable object for the UI. Identity and grouping values are not
 * stored on the object; they are read from and written to a presentation model, `BaseModel`, which
 * `Init` replaces. Changing the expanded state publishes focus and completeness-check messages on
 * the shared messenger and raises `CollapsingStarted`, which subclasses use to react to a
 * collapse. The containing task is held through a weak reference, so task-dependent values fall
 * back to defaults once that task is gone.
 */
using System;
using MvvmCross.Plugin.WeakSubscription;
using LorviNo.Core.Messenging;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using System.Threading.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;

namespace LorviNo.Core.Models.Tasks.Command
{
    public abstract class BaseTaskCommand : BindableObject
    {
        /// <summary>
        /// Backing flag for `IsExpanded`. A group command reads as expanded whatever this flag
        /// holds.
        /// </summary>
        protected bool _isExpanded;

        /// <summary>
        /// `CommandId`, `GroupId` and `TaskId` store nothing themselves. They are read from and
        /// written to `BaseModel`, so after `Init` they report the new model's values.
        /// </summary>
        public int CommandId
        {
            get { return BaseModel.CommandId; }
            set { BaseModel.CommandId = value; }
        }

        public int? GroupId
        {
            get { return BaseModel.CommandGroupId; }
            set { BaseModel.CommandGroupId = value; }
        }

        public int TaskId
        {
            get { return BaseModel.TaskId; }
            set { BaseModel.TaskId = value; }
        }

        public OptionType OptionType { get; protected set; }

        /// <summary>
        /// Returns `Unknown` when no task reference was set or when the referenced task has already
        /// been collected.
        /// </summary>
        protected virtual TaskType GetTaskType()
        {
            if (ContainingTask != null && ContainingTask.TryGetTarget(out var taskModelLight))
            {
                return taskModelLight.TaskType;
            }

            return TaskType.Unknown;
        }

        /// <summary>
        /// Worked out again on every read through the overridable `GetTaskType`; nothing is cached.
        /// </summary>
        public TaskType TaskType => GetTaskType();

        public bool IsInnerGroup { get; set; }

        /// <summary>
        /// Raised by the `IsExpanded` setter only after a real change to collapsed, and after the
        /// property-change notification.
        /// </summary>
        public event EventHandler CollapsingStarted;

        public bool IsGroupCommand
        {
            get => BaseModel.IsGroupCommand;
            // Any assignment, true or false, also sets `IsExpanded` to true.
            set
            {
                BaseModel.IsGroupCommand = value;
                IsExpanded = true;
            }
        }

        public bool IsCommandToCorrect => BaseModel.IsCommandToCorrect;

        /// <summary>
        /// Wraps the prefixed reject comment, which is null when the model holds no reject comment.
        /// </summary>
        public NotNull<string> OperatorReject =>new NotNull<string>(PreperOperatorComment());
        public bool IsFirstCommandToExecuteByAgent { get; set; }

        /// <summary>
        /// The localized prefix is joined directly to the comment, with no separator added here.
        /// </summary>
        private string PreperOperatorComment()
        {
            if(BaseModel.OperatorRejectComment == null)
            {
                return null;
            }
            return UserInterface.Operator_comment + BaseModel.OperatorRejectComment;
        }

        public virtual bool IsExpanded
        {
            get { return IsGroupCommand || _isExpanded; }
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                // On collapse, a focus-clear message and a completeness check are published before
                // the flag changes. A second completeness check is published 500 ms later from a
                // thread-pool task.
                if (!value)
                {
                    ServicesLocation.Messenger.Publish(new ClearFocusOnCollapseMessage(this));
                    ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
                    Task.Run(async () =>
                    {
                        await Task.Delay(500);
                        ServicesLocation.Messenger.Publish(new RequestTaskInfoCompleteCheckMvxMessage(this));
                    });
                    
                }

                // The field is written before the notification, so handlers see the new value.
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));


                // Expanding runs the `OnExpanded` hook. Collapsing raises `CollapsingStarted`.
                // Both happen after listeners have been told about the change.
                if (IsExpanded)
                {
                    OnExpanded();
                }
                if (!_isExpanded)
                {
                    CollapsingStarted?.Invoke(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Empty hook that runs after the step becomes expanded.
        /// </summary>
        protected virtual void OnExpanded()
        {
        }

        /// <summary>
        /// Overridable veto on collapsing; it always allows collapsing here.
        /// </summary>
        public virtual bool CanCollapse()
        {
            return true;
        }

        /// <summary>
        /// Starts as an empty model, so the forwarding properties can be read before `Init` without
        /// a null reference.
        /// </summary>
        public BaseTaskCommandPresentationModel BaseModel { get; private set; } = new BaseTaskCommandPresentationModel();

        /// <summary>
        /// The reference is weak, so this step does not keep its task alive. A custom converter
        /// handles it in JSON.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Helpers.TaskReferenceJsonConverter))]
        public virtual WeakReference<TaskModelLight> ContainingTask { get; set; }

        public virtual void CommandsInitialized()
        {
        }

        public virtual void OnCommandRemovedFromCommandsList()
        {

        }

        public virtual void OnParentViewModelPaused()
        {
            
        }

        /// <summary>
        /// Swaps in a new model reference. Values set earlier through the forwarding properties
        /// belong to the old model and are not copied across.
        /// </summary>
        public virtual void Init(BaseTaskCommandPresentationModel model)
        {
            BaseModel = model;
        }

        /// <summary>
        /// Both flags are get-only with a default of true. Subclasses override them to change how
        /// the step is presented.
        /// </summary>
        public virtual bool HasDefaultCollapsedApperance { get; } = true;

        public virtual bool IsExpandableCommand { get; } = true;
    }
}

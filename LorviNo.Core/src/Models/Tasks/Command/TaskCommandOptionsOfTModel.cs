/*
 * Generic base for option-based commands whose options live in a presentation model. It keeps
 * option input state in line with the forbidden and summary flags, publishes group content and
 * path update messages on completion and collapse, and lets the selected option redirect which
 * command comes next.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services;

namespace LorviNo.Core.Models.Tasks.Command
{
    public abstract class TaskCommandOptions<TModel, TSelectable> : TaskCommand<TModel>, ITaskCommandOptions
        where TModel : TaskCommanOptionPresentationModel<TSelectable>, new()
        where TSelectable : SelectableOption, new()
    {        
        public override void InitBase(TModel model)
        {
            base.InitBase(model);
        }        
        
        /// <summary>
        /// Reads and writes go straight to Model.Options; nothing is copied.
        /// </summary>
        public ObservableCollection<TSelectable> Options
        {
            get => Model.Options;
            set => Model.Options = value;
        }

        public override bool IsForbidden
        {
            get => base.IsForbidden;
            set
            {
                base.IsForbidden = value;
                // Option input is re-evaluated on every set, so forbidding disables all options at
                // once.
                ApplyInputStateToOptions();
            }
        }

        public bool ContainsOption(SelectableOption option) => Options.Contains(option);

        public SelectableOption SelectedOption => Model.SelectedOption;

        public virtual bool ShouldIgnorePath
        {
            // Any TaskCommandRate counts here, with no IsNps check as in the non-generic class;
            // overrides may change this.
            get => this is TaskCommandCount || this is TaskCommandCheckbox || this is TaskCommandRate;
        }
 
        public void ApplyInputStateToOptions()
        {
            foreach (TSelectable option in Options)
            {
                option.InputDisabled = InputDisabled || IsForbidden;
            }
        }

        public void SetIsSummaryOption(bool isSummary)
        {
            foreach (TSelectable option in Options)
            {
                option.IsSummaryOption = isSummary;
                // Summary options are always input-disabled; clearing the summary flag leaves them
                // disabled only while InputDisabled is set, ignoring IsForbidden.
                option.InputDisabled = isSummary || InputDisabled;
            }
        }

        public override bool IsCompleted
        {
            get => base.IsCompleted;
            set
            {
                base.IsCompleted = value;
                // OnCompleted runs on every assignment, including false, and then returns early
                // unless completed.
                OnCompleted();
            }
        }
        
        public override void OnCompleted()
        {
            base.OnCompleted();

            if (ShouldIgnorePath)
                return;

            if(!IsCompleted)
                return;
            
            if(!IsGroupCommand)
                return;

            if (IsSummaryCommand)
                return;

            ServicesLocation.Messenger.Publish(new UpdateGroupContentMessage(this));
        }
        protected override void OnCollapsingStarted()
        {
            // Summary commands return before the base hook, unlike OnCompleted, which always calls
            // base first.
            if(IsSummaryCommand)
                return;
            
            base.OnCollapsingStarted();

            if (ShouldIgnorePath)
                return;
            
            if(!IsCompleted)
                return;

            ServicesLocation.Messenger.Publish(new UpdateCurrentPathMessage(this));
        }

        public override int? NextCommandId
        {
            get
            {
                // A selected option with AssignedCommandId above 0 and different from this
                // command's id takes precedence: with CommandId 10, an id of 42 goes to 42, while
                // null, 0 or 10 fall back to the base rule.
                if (SelectedOption?.AssignedCommandId != null && SelectedOption?.AssignedCommandId > 0 && SelectedOption?.AssignedCommandId != CommandId)
                {
                    return SelectedOption?.AssignedCommandId;
                }
                
                return base.NextCommandId;
            }
        }
    }
}

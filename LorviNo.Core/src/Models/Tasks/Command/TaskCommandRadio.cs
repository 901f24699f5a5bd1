/*
 * Single-choice question in which exactly one checked option completes the task. Selection
 * handlers are attached to each option in InitBase and detached in OnDispose.
 * OptionSelectedCommand enforces the single choice and announces each change with a
 * PartChangedMvxMessage.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.RadioCommand)]
    public class TaskCommandRadio : TaskCommandOptions<TaskCommandRadioPresentationModel, SelectableOption>, IResponseToApi
    {
        public TaskCommandRadio()
        {
            OptionType = OptionType.Radio;
        }

        public override void InitBase(TaskCommandRadioPresentationModel model)
        {
            base.InitBase(model);

            // Handlers are attached after base.InitBase, so they cover the options present once it
            // returns.
            foreach (var item in Options)
            {
                item.OnSelectionChanged += Option_OnSelectionChanged;
            }
        }

        protected override void OnDispose()
        {
            foreach (var item in Options)
            {
                item.OnSelectionChanged -= Option_OnSelectionChanged;
            }

            base.OnDispose();
        }

        private void Option_OnSelectionChanged()
        {
            // Recomputed on every option change: zero or several checked options leave the task
            // incomplete.
            IsCompleted = Options.Count(o => o.IsChecked) == 1;
        }

        [JsonIgnore]
        public ICommand OptionSelectedCommand => new MvxExceptionGuardedCommand<SelectableOption>(item =>
        {
            if(InputDisabledOrForbidden)
                return;
            
            
            // Unless this item is already the only one checked, every other checked option is
            // cleared and the item is checked; tapping the selected option again keeps it selected
            // rather than toggling it off.
            if (!Options.Count(o => o.IsChecked).Equals(1) || Options.FirstOrDefault(o => o.IsChecked) != item)
            {
                foreach (var rate in Options.Where(o => o != item && o.IsChecked))
                {
                    if (rate.IsChecked)
                    {
                        rate.IsChecked = false;
                    }
                }

                if (!item.IsChecked)
                {
                    item.IsChecked = true;
                }
            }

            IsCompleted = Options.Count(o => o.IsChecked).Equals(1);

            // Published on every accepted tap, even when the selection did not change.
            ServicesLocation.Messenger.Publish(new PartChangedMvxMessage(this));
        });

        public string Response()
        {
            // Returns the model's stored answer, not one built from Options here.
            return Model.Answer;
        }
    }
}

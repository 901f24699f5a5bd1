/*
 * Implements a form step that treats its group's subtasks as one unit. It counts as complete only
 * when every subtask is complete and input is enabled. Its answer is a single AnswerItem carrying
 * this step's identifiers, with the group's own answer items serialized as JSON into its Answer
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using Newtonsoft.Json;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Services.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using static LorviNo.Core.Models.Tasks.OptionType;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskSubCommandForm)]
    public class TaskCommandForm : TaskCommandGroup
    {
        public TaskCommandForm()
        {
            OptionType = Form;
        }

        [JsonIgnore]
        public override ICommand CheckCompleteCommand => new MvxCommand(() =>
        {
            // With input disabled the form is never complete, whatever state its subtasks are in.
            if (InputDisabled)
            {
                IsCompleted = false;
                return;
            }
            IsCompleted = SubtasksCollection.All(x => x.IsCompleted);
        }
        );

        public override IEnumerable<AnswerItem> ResponseAnswerItem()
        {
            var item = new AnswerItem
            {
                CommandId = this.CommandId,
                TaskId = this.TaskId,
                CommandMobileId = this.EnsureMobileDatabaseIdIsSet(),
                Type = (int)this.GetCommandType(),
                CommandGroupId = this.GroupId.GetValueOrDefault(),
                DuplicateCommandId = this.DuplicateCommandId,
                DuplicateSetId = this.DuplicateSetId,
                AdditionalComment = this.CommentField
            };
            // The base group's answer items are sent as one JSON string, so the backend gets a
            // single item for the whole form rather than one item per subtask.
            item.Answer = JsonConvert.SerializeObject(base.ResponseAnswerItem());
            yield return item;
        }

        /// <summary>
        /// Overrides the base factory so that a new group instance built through it is also a form.
        /// </summary>
        protected override TaskCommandGroup NewGroupCommand =>
            new TaskCommandForm();
    }
}

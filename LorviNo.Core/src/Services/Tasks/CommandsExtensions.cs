/*
 * Converts task and training commands into result and response objects for sending answers, and
 * gives them mobile IDs and numeric command types. The ID helpers, shared by three option and
 * command types, return the existing MobileId, or a new GUID string when it is empty or the
 * all-zero GUID. Training answers reuse that ID and GetCommandType on every answer item, while
 * task results combine the command's own answer items with a geolocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Utils;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Services.Tasks
{
    public static class CommandsExtensions
    {
        /// <summary>
        /// Returns the ID rather than storing it, so a caller that does not assign it back gets a
        /// fresh GUID on each call.
        /// </summary>
        public static string EnsureMobileDatabaseIdIsSet(this TaskCommand command) =>
            string.IsNullOrEmpty(command.MobileId) || command.MobileId == Guid.Empty.ToString()
                ? Guid.NewGuid().ToString()
                : command.MobileId;
        
        public static string EnsureMobileDatabaseIdIsSet(this SelectableOption command) =>
            string.IsNullOrEmpty(command.MobileId) || command.MobileId == Guid.Empty.ToString()
                ? Guid.NewGuid().ToString()
                : command.MobileId;
        
        public static string EnsureMobileDatabaseIdIsSet(this Option command) =>
            string.IsNullOrEmpty(command.MobileId) || command.MobileId == Guid.Empty.ToString()
                ? Guid.NewGuid().ToString()
                : command.MobileId;
        
        public static Networking.Models.Responses.Tasks.TaskCommandResponse ToResponseCommand(this TaskCommand taskCommand)
        {
            // Resolved from the MvvmCross container on each call, so ICommandsUtil must be
            // registered before this runs.
            var commandUtil = MvvmCross.Mvx.IoCProvider.Resolve<ICommandsUtil>();
            return commandUtil.MapResponse(taskCommand.BaseModel);
        }
        
        public static TrainingCommandResult ToCommandAnswers(this TrainingCommand taskCommand)
        {
            var answersItems = new List<AnswerItem>();

            // Computed once so every answer item of this command carries the same mobile ID.
            var commandMobileId = taskCommand.EnsureMobileDatabaseIdIsSet();

            // Parts that are not ITrainingTask are skipped, and a command with no such parts
            // yields an empty result.
            foreach (var item in taskCommand.Parts.OfType<ITrainingTask>().ToList())
            {
                answersItems.Add(new AnswerItem
                {
                    CommandId = taskCommand.CommandId,
                    TaskId = taskCommand.TaskId,
                    Answer = $"{item.QuestionId}:{item.Answer}",
                    CommandMobileId = commandMobileId,
                    Type = (int)taskCommand.GetCommandType(),
                    CommandGroupId = taskCommand.GroupId ?? 0,
                    DuplicateCommandId = taskCommand.DuplicateCommandId,
                    DuplicateSetId = taskCommand.DuplicateSetId
                });
            }

            return new TrainingCommandResult(answersItems);
        }

        public static TaskCommandResult ToTaskCommandResult(this TaskCommand taskCommand, Geolocation geolocation)
        {
            var result = new TaskCommandResult
            {
                LocationId = taskCommand.LocationId,
                Latitude = geolocation.Latitude,
                Longitude = geolocation.Longitude
            };

            var items = taskCommand.ResponseAnswerItem();
            result.Answers.AddRange(items);

            return result;
        }

        public static CommandType GetCommandType(this TaskCommand taskCommand)
        {
            var optionType = (byte)taskCommand.OptionType;
            // Values below 40 map to CommandType by number, so 3 becomes (CommandType)3.
            if (optionType < 40)
                return (CommandType)optionType;
            if (taskCommand.OptionType == OptionType.Group)
                return CommandType.GROUP;
            // Any other value of 40 or more is rejected.
            throw new ArgumentOutOfRangeException(nameof(taskCommand), taskCommand, null);
        }
    }
}

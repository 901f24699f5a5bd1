/*
 * Describes a task title row that offers a start action. The task text, experience title and cash
 * reward feed its derived flags, and a new state-change command is built each time
 * StartTaskCommand is read.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using MvvmCross.Plugin.Messenger;
using Nito.AsyncEx;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.PlatformSpecific;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Core.Messenging.Messages.Main;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandAgentTitle : TaskCommandsTitle
    {
        public TaskCommandAgentTitle()
        {
            OptionType = LorviNo.Core.Models.Tasks.OptionType.Title;
        }

        /// <summary>
        /// True only for a reward of exactly zero: CashReward 0m gives true and 0.5m gives false.
        /// </summary>
        public bool IsExpOnly => CashReward == 0;
        public string TaskText { get; set; }
        public string ExpRewardTitle { get; set; }
        public decimal CashReward { get; set; }
        /// <summary>
        /// Computed from the inherited task state on every read, so it needs no stored value.
        /// </summary>
        public bool IsTrainingNeeded => TaskState == TaskState.ReadyToPerform;

        /// <summary>
        /// JsonIgnore keeps the command out of serialization, and each get creates a new builder
        /// and command bound to this title.
        /// </summary>
        [JsonIgnore]
        public IMvxCommand StartTaskCommand =>
            new RequestTaskStateChangeCommandBuilder(this).BuildCommand();
    }

}

/*
 * Represents an agent-worker title row with a task type, an iteration count and a start command
 * built on demand. The command comes from the same state-change builder used for the other task
 * titles.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using MvvmCross.Plugin.Messenger;
using Nito.AsyncEx;
using System.Windows.Input;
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
    public class TaskCommandAgentWorkerTitle : TaskCommandsTitle
    {
        /// <summary>
        /// Backing field for NumberOfIterations, so that the setter can notify bound views.
        /// </summary>
        private int _numberOfIterations;

        public TaskCommandAgentWorkerTitle()
        {
            OptionType = LorviNo.Core.Models.Tasks.OptionType.CommandTitleAgentWorker;
        }

        public TaskType TaskType { get; set; }

        public int NumberOfIterations
        {
            get => _numberOfIterations;
            // Raises a change notification on every assignment, even when the value is unchanged.
            // TaskType has a plain setter and raises none.
            set
            {
                _numberOfIterations = value;
                OnPropertyChanged(nameof(NumberOfIterations));
            }
        }

        /// <summary>
        /// Each read builds a new command from this instance, so a caller holding an earlier one
        /// keeps a separate object.
        /// </summary>
        public ICommand StartAgentWorkerTaskCommand => new RequestTaskStateChangeCommandBuilder(this).BuildCommand();
    }
}

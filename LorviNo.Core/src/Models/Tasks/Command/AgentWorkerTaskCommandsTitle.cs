/*
 * Title row for an agent-worker task with a task type and an iteration count. Each set of the
 * count raises a change notification, and the start command is built anew from this object on each
 * read.
 */
using System.Windows.Input;
using LorviNo.Core.Commands.Tasks;
using LorviNo.Core.Data.Models;


namespace LorviNo.Core.Models.Tasks.Command
{
    public class AgentWorkerTaskCommandsTitle : TaskCommandsTitle
    {
        private int _numberOfIterations;

        public AgentWorkerTaskCommandsTitle()
        {
            OptionType = OptionType.CommandTitleAgentWorker;
        }

        public TaskType TaskType { get; set; }

        public int NumberOfIterations
        {
            get => _numberOfIterations;
            set
            {
                _numberOfIterations = value;
                OnPropertyChanged(nameof(NumberOfIterations));
            }
        }


        public ICommand StartAgentWorkerTaskCommand =>
            new RequestTaskStateChangeCommandBuilder(this).BuildCommand();
    }
}

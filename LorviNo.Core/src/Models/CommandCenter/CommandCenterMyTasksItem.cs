/*
 * Command center section that lists the agent's own tasks. It starts expanded with an empty
 * collection. ReloadTasks fetches tasks from ITasksService and replaces the collection only on
 * success. It toggles IsCollectionLoading around the call, so bindings refresh both the loading
 * and the empty indicators. Item selection is routed to the AgentCommandCenterViewModel through a
 * command builder.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.CommandCenter;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.CommandCenter;

namespace LorviNo.Core.Models.CommandCenter
{
    public sealed class CommandCenterMyTasksItem : CommandCenterItem
    {
        private readonly ITasksService _tasksService;
        private readonly AgentCommandCenterViewModel _agentCommandCenterViewModel;

        private bool _isCollectionLoading;

        public CommandCenterMyTasksItem(AgentCommandCenterViewModel viewModel, ITasksService tasksService)
        {
            _agentCommandCenterViewModel = viewModel;
            _tasksService = tasksService;

            Title = Resources.UserInterface.CommandCenter_MyTasks;
            IsExpanded = true;

            MyTaskItemCollection = new MvxObservableCollection<AgentTaskLight>();
        }
        public MvxObservableCollection<AgentTaskLight> MyTaskItemCollection { get; }

        /// <summary>
        /// A new command is built on every read of this property.
        /// </summary>
        public ICommand MyTaskItemSelected => new MyTaskItemSelectedCommandBuilder(_agentCommandCenterViewModel).BuildCommand();

        public bool IsCollectionEmpty => !MyTaskItemCollection.Any();

        public bool IsCollectionLoading
        {
            get => _isCollectionLoading;
            set
            {
                _isCollectionLoading = value;
                OnPropertyChanged(nameof(IsCollectionLoading));
                // IsCollectionEmpty is computed rather than stored, so it is re-announced here.
                // Reload toggles this flag right around the point where the collection content
                // changes.
                OnPropertyChanged(nameof(IsCollectionEmpty));
            }
        }

        public async Task ReloadTasks()
        {
            IsCollectionLoading = true;
            var tasks = await _tasksService.GetMyTasks();
            // On failure the previous items stay in place, and only the loading flag is reset.
            if (tasks.IsSuccess)
            {
                MyTaskItemCollection.Clear();
                MyTaskItemCollection.AddRange(tasks.Results);
            }

            IsCollectionLoading = false;
        }
    }
}

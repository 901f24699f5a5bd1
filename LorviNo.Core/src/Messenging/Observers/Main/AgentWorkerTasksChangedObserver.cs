using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.Main
{
    /// <summary>
    /// Rebuilds the agent's task list from a loaded task set: one group a section, in the server's
    /// section order, or a single empty group that shows the no-tasks or connection error section.
    /// </summary>
    public class AgentWorkerTasksChangedObserver : MvxMessageObserver<AgentWorkerTasksChangedMessage>
    {
        private readonly AgentWorkerListViewModel _agentWorkerListViewModel;

        public AgentWorkerTasksChangedObserver(AgentWorkerListViewModel agentWorkerListViewModel) : base(false)
        {
            _agentWorkerListViewModel = agentWorkerListViewModel;
        }

        protected override void OnMessageArrived(AgentWorkerTasksChangedMessage messageToHandle)
        {
            // A missing task list counts as empty and ends up as the single no-tasks group.
            var tasks = messageToHandle.Tasks ?? new List<TaskModelLight>();

            _agentWorkerListViewModel.HasVacation = messageToHandle.AgentHasVacation;
            _agentWorkerListViewModel.NotificationOptionsVisible = messageToHandle.NotificationOptionsVisible;

            // Sections sort by their smallest SectionOrder: section A with orders 3 and 5 and
            // section B with 1 give B, then A.
            var groups = tasks
                .GroupBy(t => t.Section)
                .OrderBy(g => g.Min(t => t.SectionOrder))
                .Select(g => new AgentTaskGroup(g.Key, g.ToList()))
                .ToList();

            if (!groups.Any())
            {
                // This group makes sure groups[0] exists below.
                groups.Add(new AgentTaskGroup(UserInterface.Corona_NoTasksTitle, Enumerable.Empty<TaskModelLight>())
                {
                    NoTasks = true
                });
            }

            foreach (var group in groups)
            {
                // The placeholder group gets the error flag and the action too, so it can show the
                // connection error.
                group.IsError = messageToHandle.IsError;
                group.NoTasksAction = () => _agentWorkerListViewModel.NoTaskCommand.Execute(null);
            }

            // Only the first group carries the quarantine end.
            groups[0].IsFirst = true;
            if (messageToHandle.EndQuarantineDate.HasValue)
            {
                groups[0].EndText = UserInterface.Corona_LastDayOfQuarantine;
                // "d" is the short date pattern of the current culture.
                groups[0].EndDate = messageToHandle.EndQuarantineDate.Value.ToString("d");
            }

            _agentWorkerListViewModel.ItemsSource.Clear();
            _agentWorkerListViewModel.ItemsSource.AddRange(groups);
            // Read from the tasks, since the group list is never empty here.
            _agentWorkerListViewModel.HasNoTasks = !tasks.Any();
            _agentWorkerListViewModel.DataLoadingInProgress = false;

            if (messageToHandle.NoGps)
            {
                ShowSidebarMvxMessage.Publish(_agentWorkerListViewModel, UserInterface.Corona_NoGPS_Title,
                    UserInterface.Corona_LocationPermissions, SidebarType.Info);
            }
        }
    }
}

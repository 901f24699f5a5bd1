/*
 * Handles a tap on a task in the command center by publishing messages: for an in-progress task it
 * first requests a collapsed bottom panel, waits briefly, then requests navigation to that task's
 * details.
 */
using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using static LorviNo.Core.Services.ServicesLocation;
using LorviNo.Core.ViewModels.CommandCenter;

namespace LorviNo.Core.Commands.CommandCenter
{
    public class MyTaskItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<AgentTaskLight>
    {
        private readonly AgentCommandCenterViewModel _agentCommandCenterViewModel;

        public MyTaskItemSelectedCommandBuilder(AgentCommandCenterViewModel agentCommandCenterViewModel)
        {
            _agentCommandCenterViewModel = agentCommandCenterViewModel;
        }

        protected override async Task ExecuteCommandAction(AgentTaskLight item)
        {
            // Only tasks in progress open their details; taps on other states are ignored.
            if (item.TaskState != TaskState.InProgress)
            {
                return;
            }

            // The collapse request is published before the delay, so the panel starts closing
            // while the method waits.
            Messenger.Publish(new BottomPanelStateChangeRequestMessage(this, BottomPanelState.Collapsed));

            // The pause lets the panel collapse before navigation begins.
            await Task.Delay(250);

            // The tapped task goes with the request, so the details screen receives the task it
            // should show.
            Messenger.Publish(new NavigateToTaskDetailsRequestMessage(this, item));
        }
    }
}

/*
 * Handles a tap on an item in the task info screen and passes it to TaskInfoViewModel.SelectItem.
 * The current task may require a fixed command order. In that case, a TaskCommand on the current
 * path is refused while any earlier command on that path is incomplete, and an error sidebar is
 * published instead.
 */
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Tasks;
using System.Threading.Tasks;

namespace LorviNo.Core.Commands.Tasks
{
    public class InfoItemSelectedCommandBuilder<TTaskModelLight> : AsyncGuardedCommandBuilder<object>
        where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public InfoItemSelectedCommandBuilder(
            TaskInfoViewModel<TTaskModelLight> taskInfoViewModel)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override async Task ExecuteCommandAction(object item)
        {
            if (item is TaskCommand taskCommand)
            {
                var taskCommandToSelect = taskCommand;

                // Commands outside CurrentPath skip this check, and so does every selection when
                // the order is not mandatory. For example, with path A, B, C, selecting C while A
                // is completed but B is not shows the error and leaves the selection unchanged.
                if (_taskInfoViewModel.CurrentTask.MandatoryCommandsOrder &&
                    _taskInfoViewModel.CurrentPath.Contains(taskCommandToSelect))
                {
                    var indexOfTaskCommandToSelect =
                        _taskInfoViewModel.CurrentPath.IndexOf(taskCommandToSelect);

                    for (int i = 0; i < indexOfTaskCommandToSelect; i++)
                    {
                        if (!_taskInfoViewModel.CurrentPath[i].IsCompleted)
                        {
                            // The sidebar names the refused command's id and has a duration of
                            // 4000. The method returns before SelectItem, so nothing is selected.
                            ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this,
                                new SidebarPresentationData
                                {
                                    Title = $"{UserInterface.ErrorOccuredForCommand} {taskCommandToSelect.CommandId}",
                                    Message = UserInterface.Mandatory_Order_Error,
                                    Duration = 4000,
                                    SidebarType = SidebarType.Error,
                                }));

                            return;
                        }
                    }
                }
            }

            var command = item as TaskCommand;

            // Only ReadText and WatchVideo steps keep their expanded state when selected. A
            // non-TaskCommand item is selected without expanding.
            var subTaskShouldBeExpanded = command != null && command.IsExpanded
                                          && (command.OptionType == OptionType.ReadText ||
                                              command.OptionType == OptionType.WatchVideo);

            _taskInfoViewModel.SelectItem(item, subTaskShouldBeExpanded);
        }
    }
}

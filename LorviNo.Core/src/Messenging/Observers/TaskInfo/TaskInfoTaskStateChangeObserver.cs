/*
 * Applies a task state change to a task info view model after a short delay. It writes the new
 * state onto the current task, refreshes the header and the can-finish flag, and force-stops audio
 * commands unless the task is started. It then runs a state-specific step. Started shows the
 * bottom panel and activates the first command, Paused closes the view, and Finished closes it and
 * later publishes a success sidebar.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Tasks;
using TaskState = LorviNo.Core.Data.Models.TaskState;
using Settings = LorviNo.Core.Helpers.Settings.LorviNoSettings;
using ServicesLocation = LorviNo.Core.Services.ServicesLocation;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoTaskStateChangeObserver<TTaskModelLight> : Base.MvxMessageObserver<ChangeTaskStateMvxMessage> where TTaskModelLight : TaskModelLight
    {
        /// <summary>
        /// Milliseconds waited after closing a paused task when the current user is not a worker.
        /// </summary>
        private const int DefaultAnimDuration = 3000;

        // fields
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;
        
        public TaskInfoTaskStateChangeObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        /// <summary>
        /// Because the method is async void, the messenger does not wait for its delays. The 500 ms
        /// wait runs before CurrentTask is read, so the state is applied to whatever task is
        /// current after the wait.
        /// </summary>
        protected override async void OnMessageArrived(ChangeTaskStateMvxMessage messageToHandle)
        {
            await Task.Delay(500);
            
            // update current task
            var task = _taskInfoViewModel.CurrentTask;
            task.TaskState = messageToHandle.TaskState;
            // The same instance is assigned back through the CurrentTask setter before the header
            // gets it.
            _taskInfoViewModel.CurrentTask = task;
            
            // updating header
            _taskInfoViewModel.Header.CurrentTask = task;
            _taskInfoViewModel.Header.TrainingNeededId = task.TrainingNeededId;

            _taskInfoViewModel.NotifyCanFinishChanged();

            // Audio is force-stopped for every state other than Started, including Paused and
            // Finished.
            foreach (var command in _taskInfoViewModel.CommandsCollection)
            {
                // is audio?
                if (command is TaskCommandAudio audioCommand)
                {
                    // is not played anymore?
                    if (messageToHandle.TaskState != TaskState.Started)
                    {
                        // enforce audio stop
                        audioCommand.ForceStopAudioCommand.Execute(null);
                    }
                }
            }
            
            switch (messageToHandle.TaskState)
            {
                case TaskState.Started:
                    ServicesLocation.Messenger.Publish(new BottomPanelStateChangeRequestMessage(this, BottomPanelState.Visible) { WrapContent = false });

                    // select first command
                    TaskCommand ActiveCommand = _taskInfoViewModel.CommandsCollection.OfType<TaskCommand>().FirstOrDefault();
                    // Only the first TaskCommand in the collection is handled. A completed one is
                    // proceeded past. An unfinished one is selected if collapsed, then gets
                    // ShouldDisableInputForCommand with false if its input is disabled. A go-to
                    // command also has its distance checked against the latest known location.
                    if (ActiveCommand != null)
                    {
                        if (ActiveCommand.IsCompleted)
                        {
                            ActiveCommand.ProceedCommand.Execute(null);
                        }
                        else
                        {
                            if (ActiveCommand.IsExpanded == false)
                            {
                                _taskInfoViewModel.SelectItem(ActiveCommand, false, false);
                            }
                            // This check comes after SelectItem, so a command expanded just above
                            // is also covered.
                            if (ActiveCommand.IsExpanded && ActiveCommand.InputDisabled)
                            {
                                _taskInfoViewModel.ShouldDisableInputForCommand(ActiveCommand, false);
                            }
                            if (ActiveCommand is TaskCommandGoTo taskCommandGoTo)
                            {
                                taskCommandGoTo.VerifyDistance(ServicesLocation.LocationService.MostRecentLocation, true);
                            }
                        }
                    }

                    break;
                case TaskState.Paused:
                    // Both branches close the view. Workers return at once, while others wait
                    // DefaultAnimDuration before the method ends.
                    if (Settings.IsWorker)
                    {
                        _taskInfoViewModel.CloseCommand.Execute();
                        return;
                    }

                    _taskInfoViewModel.CloseCommand.Execute();
                    await Task.Delay(DefaultAnimDuration);

                    break;

                case TaskState.Finished:
                    _taskInfoViewModel.CloseCommand?.Execute();
                    await Task.Delay(2000);
                    // The sidebar is published 2000 ms after the close call.
                    ShowSidebarMvxMessage.Publish(this, UserInterface.FinishedTask, UserInterface.FinishedTaskMessage, SidebarType.Success, 6000, null, null, false);
                    break;
            }
        }
    }
}

/*
 * Abstract base for the command centers. It holds the tasks service and an observable item
 * collection that subclasses fill, and subclasses supply the item-selected command. CloseCommand
 * publishes a bottom-panel hide request and waits 250 ms before closing, except for workers, who
 * close straight away.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.CommandCenter;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.CommandCenter
{
    public abstract class CommandCenterViewModel : BaseApplicationMvxViewModel<string>
    {
        /// <summary>
        /// Protected so subclasses can hand it to the items they create.
        /// </summary>
        protected readonly ITasksService TasksService;
        public abstract IMvxCommand<CommandCenterItem> CommandCenterItemSelected { get; }
        protected CommandCenterViewModel(ITasksService tasksService)
        {
            TasksService = tasksService;
            CommandCenterItemCollection = new MvxObservableCollection<CommandCenterItem>();
        }

        public MvxObservableCollection<CommandCenterItem> CommandCenterItemCollection { get; }

        public override MvxCommand CloseCommand
        {
            get
            {
                // A new command per read; the worker flag is checked each time it runs, not when
                // the command is created.
                return new MvxCommand(async () =>
                {
                    if (!LorviNoSettings.IsWorker)
                    {
                        ServicesLocation.Messenger.Publish(new HideBottomPanelRequestMessage(this, null));
                        await Task.Delay(250);
                    }

                    base.CloseCommand.Execute();
                });
            }
        }
    }
}

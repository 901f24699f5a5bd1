using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.CommandCenter;
using LorviNo.Core.Commands.Main;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.CommandCenter;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Main;
using LorviNo.Core.Models.CommandCenter;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;

namespace LorviNo.Core.ViewModels.CommandCenter
{
    /// <summary>
    /// Agent command center that adds a my-tasks item to the shared collection and listens for chat
    /// messages to update HasNewChatMessage. Prepare reloads that item's tasks. Close asks for a
    /// tasks reload only when FilterChanged is set. CloseCommand hides the bottom panel, waits,
    /// then runs the base close command. IsMapVisible reads the stored setting and writes it back
    /// only when it is set to true.
    /// </summary>
    public class AgentCommandCenterViewModel : CommandCenterViewModel
    {
        /// <summary>
        /// Kept so Prepare can reload this item's tasks later.
        /// </summary>
        private readonly CommandCenterMyTasksItem _commandCenterMyTasksItem;
        private bool _isMapVisible;
        private bool _hasNewChatMessage;
        public AgentCommandCenterViewModel(ITasksService tasksService) : base(tasksService)
        {
            _commandCenterMyTasksItem = new CommandCenterMyTasksItem(this, TasksService);
            CommandCenterItemCollection.Add(_commandCenterMyTasksItem);

            MessageObservers.AddObservers(new NewChatCommandCenterListObserver(this));
            MessageObservers.AddObservers(new ChatMessageReadCommandCenterListObserver(this));
        }

        public override IMvxCommand<CommandCenterItem> CommandCenterItemSelected
        {
            // A new command is built on every read.
            get { return new CommandCenterItemSelectedCommand(this).BuildCommand(); }
        }

        /// <summary>
        /// Set by other code. Close reads it to decide whether listeners should reload their task
        /// collections.
        /// </summary>
        public bool FilterChanged
        {
            get; set;

        }

        public override Task<bool> Close()
        {
            if (FilterChanged)
            {
                ServicesLocation.Messenger.Publish(new TasksCollectionReloadRequestMessage(this));
            }

            return base.Close();
        }
        
        public override MvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    ServicesLocation.Messenger.Publish(new HideBottomPanelRequestMessage(this, null));
                    await Task.Delay(250);
                    // base.CloseCommand is the CommandCenterViewModel command. For a non-worker it
                    // publishes the hide request again and waits another 250 ms, making about 500
                    // ms before closing.
                    base.CloseCommand.Execute();
                });
            }
        }

        public bool IsMapVisible
        {
            // Reads the setting, not _isMapVisible, so setting false changes only the backing
            // field while this getter keeps returning the stored setting.
            get { return LorviNoSettings.IsMapVisible; }
            set
            {
                SetProperty(ref _isMapVisible, value);
                // Only true is saved to settings, and it also publishes SwitchViewMessage.
                if(value)
                {
                    LorviNoSettings.IsMapVisible = true;
                    ServicesLocation.Messenger.Publish(new SwitchViewMessage(this));
                }
            }
        }

        public ICommand MenuCommand
        {
            get
            {
                return new MenuCommandBuilder(this).BuildCommand();
            }
        }

        public ICommand ChatCommand
        {
            get
            {
                return new ChatCommandBuilder(this).BuildCommand();
            }
        }

        public bool HasNewChatMessage
        {
            get { return _hasNewChatMessage; }
            set
            {
                // The equality guard skips the change notification when the value is unchanged.
                if (value == _hasNewChatMessage)
                {
                    return;
                }

                _hasNewChatMessage = value;
                RaisePropertyChanged(() => HasNewChatMessage);
            }
        }

        /// <summary>
        /// async void: base.Prepare runs before the tasks reload starts, and a failed reload leaves
        /// the current tasks in place.
        /// </summary>
        public override async void Prepare(string parameter)
        {
            base.Prepare(parameter);
            try
            {
                await _commandCenterMyTasksItem.ReloadTasks();
            }
            catch
            {
                // A failed reload keeps the tasks already shown.
            }
        }
    }
}

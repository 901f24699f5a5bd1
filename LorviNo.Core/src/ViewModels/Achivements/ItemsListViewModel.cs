/*
 * Shows one list item's task commands between a header and a footer and lets the user finish them.
 * Prepare fills the collection, and the footer's command calls TaskCommandsCompleted. If
 * IsCompleted holds, that method publishes an ItemListInfoMessage, closes the view model and hides
 * the keyboard; otherwise it shows an alert.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.Linq;
using System.Threading.Tasks;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Models.Commands;
using AlertConfig = Acr.UserDialogs.AlertConfig;

namespace LorviNo.Core.ViewModels.Achivements
{
	public class ItemsListViewModel : BaseApplicationMvxViewModel<ItemsListItem>
    {
        public ItemsListViewModel(IUserDialogs userDialogs, IUtilitiesService utilitiesService)
        {
            _userDialogs = userDialogs;
            _utilitiesService = utilitiesService;
            _header = new TaskCommandEanHeader();

            TasksCollection = new MvxObservableCollection<TaskCommand>();
        }
        private readonly IUserDialogs _userDialogs;
        private readonly IUtilitiesService _utilitiesService;

        private readonly TaskCommandEanHeader _header;
        private ItemsListItem _listItem;
        private bool isVieModelClosed = false;

        public MvxObservableCollection<TaskCommand> TasksCollection { get; }

        /// <summary>
        /// Needs Prepare first, since it reads _listItem. It fails outright only when the item was
        /// not found in the database, the header title is empty and AddName is true. Otherwise
        /// every command except the header and footer must be completed, not required or read-only;
        /// an empty task list counts as complete.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                if (_listItem.FoundInDatabase == false && !string.IsNullOrEmpty(_header.Title) ||
                    _listItem.FoundInDatabase || _listItem.FoundInDatabase == false && !_listItem.AddName)
                {
                    return TasksCollection.Where(c => c is not TaskCommandEanHeader and not TaskCommandEanFooter).All(x =>
                        x.IsCompletedOrNotRequired || x is IReadOnlyCommand);
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a new command on each read; the footer keeps the instance it received during
        /// Prepare.
        /// </summary>
        public IMvxCommand CompleteTasksCommand =>
            new MvxCommand(TaskCommandsCompleted);

        public override void Prepare(ItemsListItem parameter)
        {
            _listItem = parameter;
            _header.ProductId = parameter.Id;
            _header.Title = parameter.Name;
            _header.Description = parameter.Value;
            _header.FoundInDatabase = parameter.FoundInDatabase;
            _header.AddName = parameter.AddName;
            _header.ShowName = !string.IsNullOrEmpty(parameter.Name);
            // Clearing first keeps a repeated Prepare from duplicating the header, tasks or
            // footer.
            TasksCollection.Clear();

            TasksCollection.Add(_header);
            TasksCollection.AddRange(parameter.Tasks);
            TasksCollection.Add(new TaskCommandEanFooter(CompleteTasksCommand));

            base.Prepare(parameter);
        }

        public override Task<bool> Close()
        {
            // The flag makes the close message publish once, while base.Close still runs on every
            // call.
            if (!isVieModelClosed)
            {
                ServicesLocation.Messenger.Publish(new CloseViewModelMessage<ItemsListViewModel>(this));
                isVieModelClosed = true;
            }
            return base.Close();
        }

        public async void TaskCommandsCompleted()
        {
            if (!IsCompleted)
            {
                await _userDialogs.AlertAsync(AlertConfig);
                return;
            }

            // Title and ProductId come from the header, which Prepare filled from the parameter's
            // Name and Id. The command list is a new list without the header and footer.
            ServicesLocation.Messenger.Publish(new ItemListInfoMessage(this,
                _header.Title,
                _header.ProductId,
                _listItem.Value,
                _listItem.Location,
                _listItem.FoundInDatabase,
                _listItem.IsNew,
                TasksCollection.Where(c => c is not TaskCommandEanHeader and not TaskCommandEanFooter).ToList()));

            await Close();
            _utilitiesService.HideKeyboard();
        }

        /// <summary>
        /// Built anew for each alert; the null-conditional leaves AndroidStyleId null if the
        /// resolver returns null.
        /// </summary>
        private AlertConfig AlertConfig =>
            new AlertConfig
            {
                AndroidStyleId = Mvx.IoCProvider.Resolve<IResourceHelper>()?
                    .TaskInProgressConfirmDialogStyle,
                Title = string.Empty,
                Message = UserInterface.TaskInfoButton_AdditionalData_Text,
                OkText = UserInterface.Dialog_Ok
            };
    }
}

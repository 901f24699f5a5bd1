/*
 * Lets the user finish the tasks for one scanned EAN list item. Prepare rebuilds the collection as
 * header, additional tasks, additional parameters and a footer bound to CompleteTasksCommand, then
 * fills in the unit price. Completing checks IsCompleted, then either shows an alert or publishes
 * the items in an EanAdditionalInfoMessage, closes the view and hides the keyboard. Close always
 * announces itself on the messenger first.
 */
using System.Globalization;
using System.Linq;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.PictureChooser;
using MvvmCross.ViewModels;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Observers.TaskInfo;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Achivements
{
    public class EanTasksViewModel : BaseApplicationMvxViewModel<EanListItem>
    {
        private readonly IUserDialogs _userDialogs;
        private readonly IUtilitiesService _utilitiesService;
        private TaskCommandQuantity _unitPriceCommand;
        private readonly TaskCommandEanHeader _header;
        private EanListItem _eanListItem;
        private IMvxPictureChooserTask _pictureChooserTask;
        private IMvxFileStoreAsync _fileStoreAsync;

        public EanTasksViewModel(IUserDialogs userDialogs, IUtilitiesService utilitiesService)
        {
            _userDialogs = userDialogs;
            _utilitiesService = utilitiesService;
            _header = new TaskCommandEanHeader();
            EanTasksCollection = new MvxObservableCollection<ICompletionNeededItem>();
            MessageObservers.AddObservers(new EanTasksViewModelTaskStateChangeObserver(this));
        }

        public MvxObservableCollection<ICompletionNeededItem> EanTasksCollection { get; }

        public bool IsCompleted
        {
            get
            {
                // Reduces to FoundInDatabase or a non-empty header title. For example, an item not
                // found with an empty title is never complete, whatever its tasks. Prepare must
                // run first, because _eanListItem is only set there.
                if((!_eanListItem.FoundInDatabase && !string.IsNullOrEmpty(_header.Title)) || _eanListItem.FoundInDatabase)
                {
                    // Header and footer are skipped; with no other items, All returns true.
                    return EanTasksCollection.Where(c => !(c is TaskCommandEanHeader) && !(c is TaskCommandEanFooter)).All(x => x.IsCompleted);
                }

                return false;

            }
        }

        public IMvxCommand CompleteTasksCommand
        {
            // A new command is created on every read.
            get { return new MvxCommand(TaskCommandsCompleted);
            }
        }


        public override void Prepare(EanListItem parameter)
        {
            _eanListItem = parameter;

            _header.ProductId = parameter.ProductId;
            _header.Title = parameter.ProductName;
            // Falls back to the scanned text only when Ean is null, not when it is empty.
            _header.Description = parameter.Ean ?? parameter.ScannedEanText;
            _header.FoundInDatabase = _eanListItem.FoundInDatabase;

            // Clearing first makes a repeated Prepare rebuild the list instead of appending to it.
            EanTasksCollection.Clear();
            EanTasksCollection.Add(_header);
            EanTasksCollection.AddRange(parameter.AdditionalTasks);
            EanTasksCollection.AddRange(parameter.AdditionalParameters);
            EanTasksCollection.Add(new TaskCommandEanFooter(CompleteTasksCommand));
            // Runs once the collection holds this item's tasks.
            SetupUnitPrice();

            base.Prepare(parameter);
        }

        public override System.Threading.Tasks.Task<bool> Close()
        {
            ServicesLocation.Messenger.Publish(new CloseViewModelMessage<EanTasksViewModel>(this));
            return base.Close();
        }

        private void SetupUnitPrice()
        {
            // Empty currencies are defaulted before the unit text is built, so that text shows
            // "PLN" for them.
            foreach(var priceCommand in EanTasksCollection.OfType<TaskCommandPrice>())
            {
                if(string.IsNullOrEmpty(priceCommand.Currency))
                {
                    priceCommand.Currency = "PLN";
                }
            }

            // Only the first quantity command flagged IsUnitPrice is filled; without one, nothing
            // else is computed.
            _unitPriceCommand = EanTasksCollection.OfType<TaskCommandQuantity>().FirstOrDefault(c => c.IsUnitPrice);
            if(_unitPriceCommand == null)
            {
                return;
            }

            var price  = EanTasksCollection.OfType<TaskCommandPrice>().FirstOrDefault(c => c.CommandId == _unitPriceCommand.CommandPriceId);
            var amount = EanTasksCollection.OfType<TaskCommandQuantity>().FirstOrDefault(c => c.CommandId == _unitPriceCommand.CommandQuantityId);

            var priceDouble = ToDouble(price?.Price);
            var amountDouble = ToDouble(amount?.Quantity);

            // Example: price "12,50" and quantity "5" give 12.5 / 5 = "2.50". Formatting uses the
            // current culture. An amount of 0, or a missing or unparsable one, makes the double
            // division yield infinity or NaN instead of throwing.
            _unitPriceCommand.Quantity = $"{priceDouble / amountDouble:0.00}";
            // A missing price or amount command leaves its side of the "currency / unit" text
            // empty.
            _unitPriceCommand.Unit = $"{price?.Currency} / {amount?.Unit}";
        }

        private static double ToDouble(string input)
        {
            if(string.IsNullOrEmpty(input))
            {
                return 0;
            }
            // Accepts either decimal mark by turning commas into dots. A failed parse leaves
            // amount at 0, so "1,234.5" becomes "1.234.5" and yields 0.
            double.TryParse(input.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var amount);
            return amount;
        }

        /// <summary>
        /// Because this is async void, exceptions after the await cannot reach the caller.
        /// </summary>
        public async void TaskCommandsCompleted()
        {
            if(!IsCompleted)
            {
                _userDialogs.Alert(UserInterface.TaskInfoButton_AdditionalData_Text, null, UserInterface.Dialog_Ok);
                return;
            }



            // Published before Close, so receivers get the items while this view model is still
            // open.
            ServicesLocation.Messenger.Publish(new EanAdditionalInfoMessage(this, _header.Title, _header.ProductId, EanTasksCollection.Where(c => !(c is TaskCommandEanHeader) && !(c is TaskCommandEanFooter)).ToList()));
            await Close();
            _utilitiesService.HideKeyboard();

        }
    }
}

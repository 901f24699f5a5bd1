using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Scanner;
using LorviNo.Core.ViewModels.Achivements;

namespace LorviNo.Core.Commands.Tasks
{
    /// <summary>
    /// Collects a scanned product's additional data on the EAN tasks screen.
    /// </summary>
    public static class EanScannerServiceExtensions
    {
        /// <summary>
        /// Opens the EAN tasks screen for the item and waits until it closes. The list's
        /// parameters are copied onto an item that has none yet, so an item opened again keeps its
        /// answers; with null, the item's own additional tasks are asked. True when the data was
        /// completed, false when the screen was left without it.
        /// </summary>
        public static async Task<bool> CompleteAdditionalData(this IEanScannerService eanScannerService, EanListItem item,
            List<EanAdditionalParameter> additionalParameters)
        {
            if (additionalParameters != null && !item.AdditionalParameters.Any())
            {
                item.AdditionalParameters = additionalParameters.Select(p => new EanAdditionalParameter(p)).ToList();
            }

            var completion = new TaskCompletionSource<bool>();
            var messenger = ServicesLocation.Messenger;

            using (messenger.Subscribe<EanAdditionalInfoMessage>(message =>
                   {
                       item.ProductName = message.ProductName;
                       completion.TrySetResult(true);
                   }, MvxReference.Strong))
            using (messenger.Subscribe<CloseViewModelMessage<EanTasksViewModel>>(
                       message => completion.TrySetResult(false), MvxReference.Strong))
            {
                await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<EanTasksViewModel, EanListItem>(item);
                return await completion.Task;
            }
        }
    }
}

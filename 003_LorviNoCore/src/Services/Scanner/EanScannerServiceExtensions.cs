using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Achivements;

namespace LorviNo.Core.Services.Scanner
{
    public static class EanScannerServiceExtensions
    {
        /// <summary>
        /// Opens the extra-data screen for a scanned item and tells whether the user completed it
        /// (true) or closed it without completing (false). Given parameters are copied onto the
        /// item first, so every item keeps its own answers; with null the item keeps its own
        /// additional tasks and parameters.
        /// </summary>
        public static async Task<bool> CompleteAdditionalData(this IEanScannerService eanScannerService, EanListItem item,
            List<EanAdditionalParameter> additionalParameters)
        {
            if (additionalParameters != null)
            {
                item.AdditionalParameters = additionalParameters.Select(p => new EanAdditionalParameter(p)).ToList();
            }

            var completion = new TaskCompletionSource<bool>();
            var messenger = ServicesLocation.Messenger;
            using (messenger.Subscribe<EanAdditionalInfoMessage>(m => completion.TrySetResult(true), MvxReference.Strong))
            using (messenger.Subscribe<CloseViewModelMessage<EanTasksViewModel>>(m => completion.TrySetResult(false), MvxReference.Strong))
            {
                await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<EanTasksViewModel, EanListItem>(item);
                return await completion.Task;
            }
        }
    }
}

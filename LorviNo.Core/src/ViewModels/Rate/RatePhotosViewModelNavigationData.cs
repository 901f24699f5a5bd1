/*
 * Read-only navigation payload for the photo rating screen. It carries the id of the task whose
 * photos are fetched and a formatting string copied onto each photo.
 */
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Rate
{
    public class RatePhotosViewModelNavigationData
    {
        public long TaskID { get; }
        public string RateInfoBarFormattingString { get; }

        public RatePhotosViewModelNavigationData(long taskId, string rateInfoBarFormattingString)
        {
            TaskID = taskId;
            RateInfoBarFormattingString = rateInfoBarFormattingString;
        }
    }
}

/*
 * Popup that closes itself on a timer. Prepare copies a millisecond duration from the navigation
 * data. When the view appears, it waits that long and then calls Close.
 */
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Popups
{
    public class BaseAnimationViewModel : BaseApplicationMvxViewModel<DurationPresentationData>
    {
        public int Duration { get; set; }

        public override void Prepare(DurationPresentationData parameter)
        {
            Duration = parameter.Duration;
        }

        public override async void ViewAppeared()
        {
            base.ViewAppeared();
            // The duration is in milliseconds; 0 closes at once.
            await Task.Delay(Duration);
            Close();
        }
    }
}

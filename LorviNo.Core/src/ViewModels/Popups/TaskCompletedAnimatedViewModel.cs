/*
 * Shows a timed popup: it takes its duration from the navigation parameter, waits that many
 * milliseconds after the view appears, then hides the blur and closes itself.
 */
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Popups
{
    public class TaskCompletedAnimatedViewModel : BaseApplicationMvxViewModel<DurationPresentationData>
    {
        public int Duration { get; set; }

        public override void Prepare(DurationPresentationData parameter)
        {
            Duration = parameter.Duration;
        }

        public override async void ViewAppeared()
        {
            base.ViewAppeared();
            await Task.Delay(Duration);
            Services.ServicesLocation.Messenger.Publish(new HideBlurMvxMessage(this));
            // The close command may be null, in which case only the blur message is sent.
            CloseCommand?.Execute(this);
        }
    }
}

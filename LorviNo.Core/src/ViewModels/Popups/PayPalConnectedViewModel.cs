/*
 * Popup whose duration in milliseconds comes from the navigation data in Prepare. After its view
 * appears, it waits that long and then awaits its own close.
 */
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Popups
{
	public class PayPalConnectedViewModel : BaseApplicationMvxViewModel<DurationPresentationData>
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
            await Close();
        }
	}
}

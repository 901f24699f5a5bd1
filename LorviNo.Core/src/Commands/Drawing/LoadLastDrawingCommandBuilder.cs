using System.Threading.Tasks;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Messenging.Messages.Drawing;
using LorviNo.Core.Services;

namespace LorviNo.Core.Commands.Drawing
{
	/// <summary>
	/// Command responsible for publishing a request to load the last drawing
	/// </summary>
	public class LoadLastDrawingCommandBuilder : AsyncGuardedCommandBuilder
	{
        protected override Task ExecuteCommandAction()
		{
			// Only publishes the request; whoever is subscribed to it does the loading.
			ServicesLocation.Messenger.Publish(new LoadLastDrawingRequestMessage(this));

            return Task.FromResult(true);
		}
	}
}

/*
 * Carries a Show flag, fixed at construction.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class ShowProgressMessage: MvxMessage
	{
		public ShowProgressMessage(object sender, bool show) : base(sender)
		{
			Show = show;
		}

		public bool Show { get; }
	}
}

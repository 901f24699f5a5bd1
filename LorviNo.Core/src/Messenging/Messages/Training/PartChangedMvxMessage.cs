/*
 * A payload-free message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Training
{
	public class PartChangedMvxMessage : MvxMessage
	{
		public PartChangedMvxMessage(object sender) : base(sender)
		{
		}

	}
}

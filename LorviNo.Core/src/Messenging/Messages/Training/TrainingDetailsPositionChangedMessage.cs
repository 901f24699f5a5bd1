/*
 * A payload-free message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Training
{
	public class TrainingDetailsPositionChangedMessage: MvxMessage
	{
		public TrainingDetailsPositionChangedMessage(object sender) : base(sender)
		{
		}
	}
}

/*
 * A payload-free message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Settings
{
	public class ReloadUserSettingsMessage: MvxMessage
	{
		public ReloadUserSettingsMessage(object sender) : base(sender)
		{

		}
	}
}

/*
 * Carries a Running flag for subscribers to read.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Start
{
	public class AnimationStateChangeRequestMessage: MvxMessage
	{
		public AnimationStateChangeRequestMessage(object sender, bool running) : base(sender)
		{
			Running = running;
		}

		/// <summary>
		/// The public setter lets any holder change the flag after publishing.
		/// </summary>
		public bool Running { get; set; }
	}
}

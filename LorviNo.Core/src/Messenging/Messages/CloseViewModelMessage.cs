/*
 * A payload-free message typed by a view model, so each TViewModel forms a separate message type.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace LorviNo.Core.Messenging.Messages
{
	/// <summary>
	/// Subscribing for one TViewModel does not receive messages published for another.
	/// </summary>
	public class CloseViewModelMessage<TViewModel> : MvxMessage where TViewModel : IMvxViewModel
	{
		public CloseViewModelMessage(object sender) : base(sender)
		{
		}
	}
}

/*
 * A payload-free message; subscribers learn only that it was published.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Rtr
{
    public class PetrolPriceChangedMessage : MvxMessage
    {
        public PetrolPriceChangedMessage(object sender) : base(sender)
        {
        }
    }
}

/*
 * Wraps a price result model so subscribers receive it unchanged through the read-only Result
 * property.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Rtr;

namespace LorviNo.Core.Messenging.Messages.Rtr
{
    public class RtrPriceReadMessage : MvxMessage
    {
        public RtrPriceResultModel Result { get; }

        public RtrPriceReadMessage(object sender, RtrPriceResultModel result) : base(sender)
        {
            Result = result;
        }
    }
}

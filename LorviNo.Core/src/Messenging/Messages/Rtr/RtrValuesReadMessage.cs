/*
 * Wraps a fuel result model so subscribers receive it unchanged through the read-only Result
 * property.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Rtr;

namespace LorviNo.Core.Messenging.Messages.Rtr
{
    public class RtrValuesReadMessage : MvxMessage
    {
        public RtrFuelResultModel Result { get; }

        public RtrValuesReadMessage(object sender, RtrFuelResultModel result) : base(sender)
        {
            Result = result;
        }
    }
}

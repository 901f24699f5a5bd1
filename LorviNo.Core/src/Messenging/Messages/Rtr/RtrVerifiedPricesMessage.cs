/*
 * Message carrying a list of doubles as Result. The list reference is stored as passed.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Rtr
{
    public class RtrVerifiedPricesMessage : MvxMessage
    {
        public IList<double> Result { get; }

        public RtrVerifiedPricesMessage(object sender, IList<double> result) : base(sender)
        {
            Result = result;
        }
    }
}

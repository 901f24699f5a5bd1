using MvvmCross.Plugin.Messenger;

namespace LorviNo.Droid.Common.Views.GuideView
{
    /// <summary>
    /// Sent when a guide is dismissed; GuideViewMessage is the request that showed it.
    /// </summary>
    public class GuideViewHiddenMessage : MvxMessage
    {
        public GuideViewHiddenMessage(object sender, GuideViewRequestMessage guideViewMessage) : base(sender)
        {
            GuideViewMessage = guideViewMessage;
        }

        public GuideViewRequestMessage GuideViewMessage { get; }
    }
}

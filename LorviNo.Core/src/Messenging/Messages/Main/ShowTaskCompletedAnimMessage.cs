/*
 * Message carrying the duration data that TaskCompletedAnimRequestedObserver forwards when it
 * opens the task-completed animation.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Data.DataStructures;

namespace LorviNo.Core.Messenging.Messages.Main
{
    public class ShowTaskCompletedAnimMessage : MvxMessage
    {
        public DurationPresentationData DurationPresentationData { get; }

        public ShowTaskCompletedAnimMessage(object sender, DurationPresentationData data) : base(sender)
        {
            DurationPresentationData = data;
        }
    }
}

/*
 * Messenger message that carries its sender and whether a bottom sheet is now collapsed.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.ViewModels.Tasks
{
    public class BottomSheetStateChangeMessage : MvxMessage
    {
        public bool Collapsed { get; }

        public BottomSheetStateChangeMessage(object sender, bool collapsed) : base(sender)
        {
            Collapsed = collapsed;
        }
    }
}

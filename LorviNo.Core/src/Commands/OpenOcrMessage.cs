/*
 * MvvmCross messenger message that carries only its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Commands
{
	public class OpenOcrMessage : MvxMessage
    {
		public OpenOcrMessage(object sender) : base(sender)
        {
        }
    }
}

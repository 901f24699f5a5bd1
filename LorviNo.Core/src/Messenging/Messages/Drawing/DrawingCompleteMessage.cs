/*
 * Message carrying the image produced by a drawing; File is the task command model type, not
 * System.IO.File.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Messenging.Messages.Drawing
{
    public class DrawingCompleteMessage : MvxMessage
    {
        public File ImageFile { get; private set; }
        
        public DrawingCompleteMessage(object sender, File image) : base(sender)
        {
            ImageFile = image;
        }
    }
}

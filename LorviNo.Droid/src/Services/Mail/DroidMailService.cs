using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using LorviNo.Core.Services.Mail;
using LorviNo.Core.Services.Mail.Models;

namespace LorviNo.Droid.Services.Mail
{
    /// <summary>
    /// Sends a message through the device's mail app: the attachments are written to the cache
    /// folder and the message is handed over with a send intent.
    /// </summary>
    public class DroidMailService : MailService
    {
        public override async Task SendMail(MailMessage message)
        {
            var context = Application.Context;
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("message/rfc822");
            intent.AddFlags(ActivityFlags.NewTask);
            if (message.To?.EmailAddress != null)
            {
                intent.PutExtra(Intent.ExtraEmail, new[] { message.To.EmailAddress });
            }

            intent.PutExtra(Intent.ExtraText, message.Text ?? string.Empty);

            foreach (var attachment in message.Parts.OfType<IMediaAttachmentPart>())
            {
                var path = Path.Combine(context.CacheDir.AbsolutePath, attachment.MediaName);
                using (var file = File.Create(path))
                {
                    await attachment.AttachmentStream.CopyToAsync(file);
                }

                intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile(new Java.IO.File(path)).ToString());
            }

            context.StartActivity(intent);
        }
    }
}

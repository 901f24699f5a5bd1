/*
 * A mail with one sender, one receiver, body text and attached parts. Parts starts empty and
 * cannot be replaced, only added to.
 */
using System.Collections.Generic;

namespace LorviNo.Core.Services.Mail.Models
{
    public class MailMessage
    {
        public MailAccount From { get; set; }
        public MailAccount To { get; set; }
        public string Text { get; set; }
        public List<IMailPart> Parts { get; } = new List<IMailPart>();
    }
}

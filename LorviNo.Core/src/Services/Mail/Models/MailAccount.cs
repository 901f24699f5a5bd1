/*
 * Pairs a display name with an email address for a message's sender or receiver.
 */
namespace LorviNo.Core.Services.Mail.Models
{
    public class MailAccount
    {
        public string Name { get; set; }
        public string EmailAddress { get; set; }
    }
}

namespace LorviNo.Core.Services.Mail.Models
{
    /// <summary>
    /// One part of a mail message: its text or an attachment.
    /// </summary>
    public interface IMailPart
    {
    }
}

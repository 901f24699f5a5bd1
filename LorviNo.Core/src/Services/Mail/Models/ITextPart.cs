/*
 * Mail part that holds settable text content.
 */
namespace LorviNo.Core.Services.Mail.Models
{
    public interface ITextPart : IMailPart
    {
        string Text { get; set; }
    }
}

/*
 * Mail part carrying a named media attachment stream with its type and subtype.
 */
using System.IO;

namespace LorviNo.Core.Services.Mail.Models
{
    public interface IMediaAttachmentPart : IMailPart
    {
        string MediaName { get; }
        string MediaType { get; }
        string MediaSubtype { get; }
        Stream AttachmentStream { get; }
    }
}

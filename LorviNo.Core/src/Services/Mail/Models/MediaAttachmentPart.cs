/*
 * Describes one attachment as a file name, a media type split into type and subtype, and its
 * content stream. All four are set once in the constructor, and the stream is kept as the same
 * reference.
 */
using System.IO;

namespace LorviNo.Core.Services.Mail.Models
{
    public class MediaAttachmentPart : IMediaAttachmentPart, IMailPart
    {
        public MediaAttachmentPart(string mediaName, string mediaType, string mediaSubtype, Stream attachmentStream)
        {
            MediaName = mediaName;
            MediaType = mediaType;
            MediaSubtype = mediaSubtype;
            AttachmentStream = attachmentStream;
        }

        public string MediaName { get; }

        public string MediaType { get; }

        public string MediaSubtype { get; }

        public Stream AttachmentStream { get; }
    }
}

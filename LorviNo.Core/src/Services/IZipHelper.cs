/*
 * Reads a zip stream and returns a stream for the entry selected by patternToOpen.
 */
using System.IO;
using System.Threading.Tasks;

namespace LorviNo.Core.Services
{
    public interface IZipHelper
    {
        Task<Stream> ExtractZipToStream(Stream zip, string patternToOpen);
    }
}

/*
 * Copies one entry of a zip stream, the first whose file name contains the given text, into a new
 * memory stream and returns it.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Plugin.File;
using LorviNo.Core.Services;

namespace LorviNo.Droid.Services
{
    public class DroidZipHelper : IZipHelper
    {
        private readonly IMvxFileStoreAsync _fileStoreAsync;

        public DroidZipHelper(IMvxFileStoreAsync fileStoreAsync)
        {
            _fileStoreAsync = fileStoreAsync;
        }

        public async Task<Stream> ExtractZipToStream(Stream zip, string patternToOpen)
        {
            var memory = new MemoryStream();

            // First throws when no entry name contains the pattern.
            var archive = new ZipArchive(zip);
            using (var file = archive.Entries
                .First(e => e.Name.Contains(patternToOpen))
                .Open())
            {
                await file.CopyToAsync(memory);
            }

            // CopyToAsync leaves the memory stream positioned at its end. A reader must set
            // Position back to 0 before reading.
            return memory;
        }
    }
}

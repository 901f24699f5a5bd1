// Stand-in for MvvmCross's File plugin (IMvxFileStore, IMvxFileStoreAsync, MvxFileStore,
// MvxFileConfiguration): file access on real files; a relative path is taken under the base
// folder of the configuration, an absolute path as it is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace MvvmCross.Plugin.File
{
    public interface IMvxFileStore
    {
        Stream OpenRead(string path);

        void DeleteFile(string path);

        void EnsureFolderExists(string folderPath);

        IEnumerable<string> GetFilesIn(string folderPath);
    }

    public interface IMvxFileStoreAsync
    {
        /// <summary>
        /// False when the file does not exist; otherwise the result of readMethod.
        /// </summary>
        Task<bool> TryReadBinaryFileAsync(string path, Func<Stream, Task<bool>> readMethod);

        /// <summary>
        /// Creates or replaces the file, creating its folder if needed.
        /// </summary>
        Task WriteFileAsync(string path, Func<Stream, Task> writeMethod);
    }

    public class MvxFileConfiguration : IMvxPluginConfiguration
    {
        public MvxFileConfiguration(string basePath)
        {
            BasePath = basePath;
        }

        public string BasePath { get; }
    }

    public class MvxFileStore : IMvxFileStore, IMvxFileStoreAsync
    {
        private readonly string _basePath;

        public MvxFileStore(MvxFileConfiguration configuration)
        {
            _basePath = configuration?.BasePath ?? Directory.GetCurrentDirectory();
        }

        public string NativePath(string path)
        {
            return Path.Combine(_basePath, path);
        }

        public Stream OpenRead(string path)
        {
            return new FileStream(NativePath(path), FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(NativePath(path));
        }

        public void EnsureFolderExists(string folderPath)
        {
            Directory.CreateDirectory(NativePath(folderPath));
        }

        public IEnumerable<string> GetFilesIn(string folderPath)
        {
            return Directory.GetFiles(NativePath(folderPath));
        }

        public async Task<bool> TryReadBinaryFileAsync(string path, Func<Stream, Task<bool>> readMethod)
        {
            var fullPath = NativePath(path);
            if (!System.IO.File.Exists(fullPath))
            {
                return false;
            }

            using (var stream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return await readMethod(stream);
            }
        }

        public async Task WriteFileAsync(string path, Func<Stream, Task> writeMethod)
        {
            var fullPath = NativePath(path);
            var folder = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            using (var stream = new FileStream(fullPath, FileMode.Create, FileAccess.Write))
            {
                await writeMethod(stream);
            }
        }
    }
}

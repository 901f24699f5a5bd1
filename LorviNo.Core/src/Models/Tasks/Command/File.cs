/*
 * Describes one file attached to a step. The constructor places the given path into either
 * `FileLocalPath` or `FileUrl`, depending on where the file comes from. Only `FileLocalPath`
 * raises a change notification, so bindings pick up a newly set local path.
 */
using System;
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class File : BindableObject
    {
        private string _fileLocalPath;

        public File(string fileName, string filePath, FileType type, FileSource fileSource)
        {
            FileName = fileName;

            // Any source other than `Local` is treated as remote: the path becomes the URL and
            // `FileLocalPath` stays null.
            if (fileSource == FileSource.Local)
            {
                FileLocalPath = filePath;
            }
            else
            {
                FileUrl = filePath;
            }

            Type = type;
        }

        /// <summary>
        /// Leaves every value at its default, for use with object initializers.
        /// </summary>
        public File()
        {
            
        }

        public string FileName { get; set; }

        public string FileLocalPath
        {
            get => _fileLocalPath;
            set
            {
                _fileLocalPath = value;
                OnPropertyChanged();
            }
        }

        public string FileUrl { get; set; }

        public FileType Type { get; set; }

        public bool IsUploaded { get; set; }


        public string MobileId { get; set; }
    }
}

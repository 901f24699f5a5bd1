/*
 * Holds a file folder path that can be set only once.
 */
namespace LorviNo.Core.Utils
{
	public static class PathHelper
    {
        private static string _fileFolderPath;

        public static string FileFolderPath 
        { 
            get => _fileFolderPath;
            set
            {
                // Later assignments are ignored once a non-empty value is stored; assigning null
                // or empty leaves it open.
                if (string.IsNullOrEmpty(_fileFolderPath))
                    _fileFolderPath = value;
            }
        }
    }
}

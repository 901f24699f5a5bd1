using System.IO;
using Android.App;
using LorviNo.Core.Services.Files;

namespace LorviNo.Droid.Services.Files
{
    /// <summary>
    /// Reads a file of the app's assets as text.
    /// </summary>
    public class DroidCoreAssetLoadService : ICoreAssetLoadService
    {
        public string LoadAssetFile(string fileName)
        {
            using (var stream = Application.Context.Assets.Open(fileName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}

/*
 * Loads an asset file by name and returns its contents as a string.
 */
namespace LorviNo.Core.Services.Files
{
    public interface ICoreAssetLoadService
    {
        string LoadAssetFile(string fileName);
    }
}

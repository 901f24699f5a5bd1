// Stand-in for MvvmCross (IMvxPluginConfiguration): what a setup hands a plugin as its settings,
// e.g. the file plugin's MvxFileConfiguration.
namespace MvvmCross.Plugin
{
    public interface IMvxPluginConfiguration
    {
    }
}

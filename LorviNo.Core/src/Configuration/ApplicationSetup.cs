/*
 * Runs the base MvvmCross initialization, then loads the shared InstanceConfig so its menus,
 * languages and API address are set.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using LorviNo.Core.Helpers;

namespace LorviNo.Core.Configuration
{
    public class ApplicationSetup : MvxApplication
    {
        public override void Initialize()
        {
            base.Initialize();
            InstanceConfig.Current.LoadConfig();
        }
    }
}

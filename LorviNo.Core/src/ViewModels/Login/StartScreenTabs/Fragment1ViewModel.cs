/*
 * Start-screen guide page that adds nothing to its base class.
 */
namespace LorviNo.Core.ViewModels.Login.StartScreenTabs
{
  public   class Fragment1ViewModel : StartScrenGuideViewModel
    {
        public Fragment1ViewModel()
        {
        }

      
    }
}

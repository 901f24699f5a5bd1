using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Droid.Fragments.Tasks
{
    /// <summary>
    /// The popup that confirms abandoning a task or cancelling its reservation; the presenter
    /// blurs the main screen behind it (MvxAppPresenter.BlurRequestingFragments).
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.frame_layout_nonfull_screen, addToBackStack: true)]
    public class AbandonPopupFragment : BaseMvxFragment<AbandonPopupViewModel, AbandonPopupPresentationData>
    {
        protected override int LayoutId => Resource.Layout.fragment_abandon_popup;
    }
}

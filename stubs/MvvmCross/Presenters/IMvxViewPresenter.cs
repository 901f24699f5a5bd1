// Stand-in for MvvmCross (IMvxViewPresenter): the contract through which the navigation service
// shows and closes views; the Android side's presenter implements it.
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        /// <summary>
        /// Shows the view of the request; an MvxViewModelInstanceRequest carries the view model
        /// that the view is to bind to.
        /// </summary>
        Task<bool> Show(MvxViewModelRequest request);

        Task<bool> Close(IMvxViewModel viewModel);
    }
}

/*
 * Base for presenters that take over some navigation requests. Each Should method decides whether
 * a show or close request is handled here, and the matching Handle method, empty by default,
 * carries it out.
 */
using MvvmCross.ViewModels;

namespace LorviNo.Droid.Common.Configuration.Presenter
{
    public abstract class MvxSubpresenter
    {
        public abstract bool ShouldHandleShowActivityRequest(MvxViewModelRequest request);

        public abstract bool ShouldHandleShowFragmentRequest(MvxViewModelRequest request);

        public virtual void HandleShowActivityRequest(MvxViewModelRequest request) { }

        public virtual void HandleShowFragmentRequest(MvxViewModelRequest request) { }

        public abstract bool ShouldHandleCloseRequest(IMvxViewModel viewModel);

        public virtual void HandleCloseRequest(IMvxViewModel viewModel) { }
    }
}

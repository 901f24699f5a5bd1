// Stand-in for MvvmCross (IMvxNavigationService, MvxNavigationService): builds the view model
// through the loader (IoC, Prepare, Initialize), hands an MvxViewModelInstanceRequest to the
// registered IMvxViewPresenter and completes a result navigation when the view model is closed.
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Exceptions;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// This stub declares and raises none of the navigation events of MvvmCross's service, such as
    /// WillNavigate, DidNavigate, WillClose and DidClose.
    /// </summary>
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>;

        Task Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewModelLoader _viewModelLoader;

        public MvxNavigationService(IMvxViewModelLoader viewModelLoader)
        {
            _viewModelLoader = viewModelLoader;
        }

        /// <summary>
        /// Looked up on each navigation, so a presenter registered after this service is used.
        /// </summary>
        protected virtual IMvxViewPresenter ViewPresenter
        {
            get
            {
                if (!Mvx.IoCProvider.TryResolve<IMvxViewPresenter>(out var presenter))
                {
                    throw new MvxException("No IMvxViewPresenter is registered");
                }

                return presenter;
            }
        }

        public Task Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel), presentationBundle, cancellationToken);
        }

        public async Task Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var request = new MvxViewModelInstanceRequest(typeof(TViewModel)) { PresentationValues = presentationBundle?.Data };
            var viewModel = _viewModelLoader.LoadViewModel(request, param, null);
            await Show(request, viewModel, cancellationToken);
        }

        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var request = new MvxViewModelInstanceRequest(typeof(TViewModel)) { PresentationValues = presentationBundle?.Data };
            var viewModel = (IMvxViewModel<TParameter, TResult>)_viewModelLoader.LoadViewModel(request, param, null);
            var closeCompletion = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            viewModel.CloseCompletionSource = closeCompletion;
            using (cancellationToken.Register(() => closeCompletion.TrySetCanceled()))
            {
                await Show(request, viewModel, cancellationToken);
                var result = await closeCompletion.Task;
                return result is TResult typed ? typed : default(TResult);
            }
        }

        public async Task Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = new MvxViewModelInstanceRequest(viewModelType) { PresentationValues = presentationBundle?.Data };
            var viewModel = _viewModelLoader.LoadViewModel(request, null);
            await Show(request, viewModel, cancellationToken);
        }

        public async Task Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = new MvxViewModelInstanceRequest(viewModel) { PresentationValues = presentationBundle?.Data };
            await Show(request, viewModel, cancellationToken);
        }

        public async Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            var closed = await ViewPresenter.Close(viewModel);
            // A result view model closed without a result hands the default value to its caller.
            var resultSource = viewModel?.GetType().GetProperty("CloseCompletionSource")?.GetValue(viewModel) as TaskCompletionSource<object>;
            resultSource?.TrySetResult(null);
            return closed;
        }

        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            var closed = await ViewPresenter.Close(viewModel);
            viewModel.CloseCompletionSource?.TrySetResult(result);
            return closed;
        }

        private async Task Show(MvxViewModelRequest request, IMvxViewModel viewModel, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Here the presenter is called directly on the calling thread. MvvmCross's service
            // shows through IMvxViewDispatcher, which marshals the request to the main thread.
            await ViewPresenter.Show(request);

            // As in MvvmCross, a failing Initialize stays on the view model's InitializeTask and
            // does not fail the navigation.
            if (viewModel.InitializeTask != null)
            {
                try
                {
                    await viewModel.InitializeTask;
                }
                catch (Exception exception)
                {
                    Trace.WriteLine($"{viewModel.GetType().Name}.Initialize failed: {exception}");
                }
            }
        }
    }
}

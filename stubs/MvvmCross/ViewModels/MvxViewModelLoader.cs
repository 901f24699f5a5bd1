// Stand-in for MvvmCross (IMvxViewModelLoader, MvxViewModelLoader): builds a view model through
// the IoC provider and runs Prepare, Prepare(parameter) and Initialize on it.
using System;
using MvvmCross.Exceptions;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, object navigationArgs = null);

        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, object navigationArgs = null);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        /// <summary>
        /// This stub uses neither savedState, navigationArgs nor the request's ParameterValues,
        /// whereas MvvmCross's loader passes the parameter values and any saved state to the view
        /// model (its Init and ReloadState methods) before Initialize.
        /// </summary>
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, object navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
            {
                return instanceRequest.ViewModelInstance;
            }

            var viewModel = Construct(request);
            viewModel.Prepare();
            viewModel.InitializeTask = viewModel.Initialize();
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, object navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
            {
                return instanceRequest.ViewModelInstance;
            }

            var viewModel = Construct(request);
            if (!(viewModel is IMvxViewModel<TParameter> withParameter))
            {
                throw new MvxException($"{request.ViewModelType.Name} takes no parameter of type {typeof(TParameter).Name}");
            }

            viewModel.Prepare();
            withParameter.Prepare(param);
            viewModel.InitializeTask = viewModel.Initialize();
            return viewModel;
        }

        private static IMvxViewModel Construct(MvxViewModelRequest request)
        {
            if (request?.ViewModelType == null)
            {
                throw new MvxException("The request names no view model type");
            }

            try
            {
                var viewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(request.ViewModelType);
                if (request is MvxViewModelInstanceRequest instanceRequest)
                {
                    instanceRequest.ViewModelInstance = viewModel;
                }

                return viewModel;
            }
            catch (Exception exception)
            {
                throw new MvxException(exception, $"Failed to construct view model {request.ViewModelType.FullName}: {exception.Message}");
            }
        }
    }
}

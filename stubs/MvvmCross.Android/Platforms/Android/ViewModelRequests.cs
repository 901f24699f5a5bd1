// Stand-in for MvvmCross's Android side (the hand-over of a navigation request to the activity or
// fragment it starts, and the view model type of a view): the presenter stores the request and
// puts its key into the Intent (or the fragment's arguments); the view takes the view model the
// navigation service built from it, or loads one for its own view model type.
using System;
using System.Collections.Generic;
using Android.OS;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    internal static class MvxAndroidViewModelRequests
    {
        public const string ExtraKey = "MvxLaunchData";

        private static readonly Dictionary<string, MvxViewModelRequest> Requests = new Dictionary<string, MvxViewModelRequest>();
        private static int _next;

        public static string Store(MvxViewModelRequest request)
        {
            lock (Requests)
            {
                var key = "mvx-request-" + (++_next);
                Requests[key] = request;
                return key;
            }
        }

        public static MvxViewModelRequest Find(Bundle extras)
        {
            var key = extras?.GetString(ExtraKey);
            if (key == null)
            {
                return null;
            }

            lock (Requests)
            {
                return Requests.TryGetValue(key, out var request) ? request : null;
            }
        }

        /// <summary>
        /// The view model of the request in the extras, else one loaded for the view's own view
        /// model type; null when there is neither or no setup has run.
        /// </summary>
        public static IMvxViewModel ViewModelFor(object view, Bundle extras)
        {
            var request = Find(extras);
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
            {
                return instanceRequest.ViewModelInstance;
            }

            var viewModelType = request?.ViewModelType ?? ViewModelTypeOf(view.GetType());
            if (viewModelType == null || viewModelType.IsAbstract || viewModelType.IsInterface || Mvx.IoCProvider == null
                || !Mvx.IoCProvider.TryResolve<IMvxViewModelLoader>(out var loader))
            {
                return null;
            }

            return loader.LoadViewModel(request ?? new MvxViewModelRequest(viewModelType), null);
        }

        /// <summary>
        /// TViewModel of the IMvxView&lt;TViewModel&gt; the view type implements, or null.
        /// </summary>
        public static Type ViewModelTypeOf(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && !type.ContainsGenericParameters)
                {
                    foreach (var contract in type.GetInterfaces())
                    {
                        if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(IMvxView<>))
                        {
                            return contract.GetGenericArguments()[0];
                        }
                    }
                }
            }

            foreach (var contract in viewType.GetInterfaces())
            {
                if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(IMvxView<>) && !contract.ContainsGenericParameters)
                {
                    return contract.GetGenericArguments()[0];
                }
            }

            return null;
        }
    }
}

// Stand-in for MvvmCross's Android presenter (IMvxAndroidViewPresenter, MvxAndroidViewPresenter):
// it finds the view of a request's view model type in the view assemblies (the type whose base is
// an Mvx view of that view model), reads its presentation attribute, and shows it on the main
// thread: an activity is started with an Intent that carries the request (and so the view model
// the navigation service built); a fragment is put into FragmentContentId of its host activity
// (started first when another activity is on top) through the host's fragment manager; a dialog
// fragment is shown. Close finishes the activity, or pops or removes the fragment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace MvvmCross.Platforms.Android.Presenters
{
    /// <summary>
    /// Shows and closes Android views for view model requests: Show looks up the view type, picks
    /// its presentation attribute and runs the action registered for that attribute type, always on
    /// the main thread. Views are found by scanning the given assemblies for activities and
    /// fragments whose generic Mvx base names the view model, not through MvvmCross's views
    /// container. Requests travel to the new activity or fragment as a key in its extras or
    /// arguments. A fragment whose host activity is not on top waits in a pending list until
    /// OnActivityCreated sees that host.
    /// </summary>
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        private readonly List<Assembly> _androidViewAssemblies;
        private readonly List<(Type HostViewModelType, Func<Task<bool>> Show)> _pendingFragments = new List<(Type, Func<Task<bool>>)>();
        private readonly List<Type> _startingActivities = new List<Type>();
        private Dictionary<Type, List<Type>> _viewsByViewModel;
        private IDictionary<Type, MvxPresentationAttributeAction> _attributeTypesToActionsDictionary;

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            _androidViewAssemblies = (androidViewAssemblies ?? Enumerable.Empty<Assembly>()).Where(assembly => assembly != null).Distinct().ToList();
        }

        public IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary
        {
            get
            {
                if (_attributeTypesToActionsDictionary == null)
                {
                    _attributeTypesToActionsDictionary = new Dictionary<Type, MvxPresentationAttributeAction>();
                    RegisterAttributeTypes();
                }

                return _attributeTypesToActionsDictionary;
            }
        }

        protected Activity CurrentActivity => AndroidHost.CurrentActivity;

        protected FragmentManager CurrentFragmentManager => (CurrentActivity as FragmentActivity)?.SupportFragmentManager;

        /// <summary>
        /// Actions are registered for three attribute types only. MvvmCross's presenter also
        /// registers actions for its view pager and tab layout attributes, which this stub has no
        /// entries for.
        /// </summary>
        public virtual void RegisterAttributeTypes()
        {
            _attributeTypesToActionsDictionary.Add(typeof(MvxActivityPresentationAttribute), new MvxPresentationAttributeAction
            {
                ShowAction = (view, attribute, request) => ShowActivity(view, (MvxActivityPresentationAttribute)attribute, request),
                CloseAction = (viewModel, attribute) => CloseActivity(viewModel, (MvxActivityPresentationAttribute)attribute)
            });
            _attributeTypesToActionsDictionary.Add(typeof(MvxFragmentPresentationAttribute), new MvxPresentationAttributeAction
            {
                ShowAction = (view, attribute, request) => ShowFragment(view, (MvxFragmentPresentationAttribute)attribute, request),
                CloseAction = (viewModel, attribute) => CloseFragment(viewModel, (MvxFragmentPresentationAttribute)attribute)
            });
            _attributeTypesToActionsDictionary.Add(typeof(MvxDialogFragmentPresentationAttribute), new MvxPresentationAttributeAction
            {
                ShowAction = (view, attribute, request) => ShowDialogFragment(view, (MvxDialogFragmentPresentationAttribute)attribute, request),
                CloseAction = (viewModel, attribute) => CloseDialogFragment(viewModel, (MvxDialogFragmentPresentationAttribute)attribute)
            });
        }

        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            return OnMainThread(() =>
            {
                var viewType = GetViewType(request.ViewModelType);
                var attribute = GetPresentationAttribute(viewType, request.ViewModelType);
                return ActionFor(attribute).ShowAction(viewType, attribute, request);
            });
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            return OnMainThread(() =>
            {
                var view = FindView(viewModel);
                if (view == null)
                {
                    return Task.FromResult(false);
                }

                var attribute = GetPresentationAttribute(view.GetType(), viewModel.GetType());
                return ActionFor(attribute).CloseAction(viewModel, attribute);
            });
        }

        /// <summary>
        /// The view type of the view model type: one whose Mvx base names that view model. When
        /// several do, a fragment hosted by the activity on top wins, else an activity.
        /// </summary>
        public virtual Type GetViewType(Type viewModelType)
        {
            if (viewModelType == null)
            {
                throw new MvxException("The request names no view model type");
            }

            if (!ViewsByViewModel().TryGetValue(viewModelType, out var candidates) || candidates.Count == 0)
            {
                throw new MvxException($"No view is known for {viewModelType.FullName} in {string.Join(", ", _androidViewAssemblies.Select(assembly => assembly.GetName().Name))}");
            }

            if (candidates.Count == 1)
            {
                return candidates[0];
            }

            var hostViewModelType = ((CurrentActivity as IMvxView)?.ViewModel)?.GetType();
            var hosted = candidates.FirstOrDefault(candidate => typeof(Fragment).IsAssignableFrom(candidate)
                                                                && FragmentAttributes(candidate).Any(attribute => attribute.ActivityHostViewModelType != null
                                                                                                                 && hostViewModelType != null
                                                                                                                 && attribute.ActivityHostViewModelType.IsAssignableFrom(hostViewModelType)));
            return hosted ?? candidates.FirstOrDefault(candidate => typeof(Activity).IsAssignableFrom(candidate)) ?? candidates[0];
        }

        /// <summary>
        /// The attribute of the view type (the one hosted by the activity on top when a fragment
        /// has several); a view without one is an activity, a dialog fragment or a fragment in
        /// the content of the activity on top.
        /// </summary>
        public virtual IMvxPresentationAttribute GetPresentationAttribute(Type viewType, Type viewModelType)
        {
            var attributes = viewType.GetCustomAttributes(typeof(IMvxPresentationAttribute), true).OfType<IMvxPresentationAttribute>().ToList();
            IMvxPresentationAttribute attribute;
            if (attributes.Count > 1)
            {
                var hostViewModelType = ((CurrentActivity as IMvxView)?.ViewModel)?.GetType();
                attribute = attributes.OfType<MvxFragmentPresentationAttribute>()
                                      .FirstOrDefault(candidate => candidate.ActivityHostViewModelType != null
                                                                   && hostViewModelType != null
                                                                   && candidate.ActivityHostViewModelType.IsAssignableFrom(hostViewModelType))
                            ?? attributes[0];
            }
            else if (attributes.Count == 1)
            {
                attribute = attributes[0];
            }
            else if (typeof(DialogFragment).IsAssignableFrom(viewType))
            {
                attribute = new MvxDialogFragmentPresentationAttribute();
            }
            else if (typeof(Fragment).IsAssignableFrom(viewType))
            {
                attribute = new MvxFragmentPresentationAttribute();
            }
            else
            {
                attribute = new MvxActivityPresentationAttribute();
            }

            attribute.ViewType = viewType;
            attribute.ViewModelType = viewModelType;
            return attribute;
        }

        protected virtual Task<bool> ShowActivity(Type view, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var intent = CreateIntentForRequest(request);
            lock (_pendingFragments)
            {
                _startingActivities.Add(request.ViewModelType);
            }

            var activity = CurrentActivity;
            if (activity != null)
            {
                activity.StartActivity(intent);
            }
            else
            {
                intent.AddFlags(ActivityFlags.NewTask);
                (AndroidHost.Application ?? throw new MvxException("No application is running to start an activity from")).StartActivity(intent);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// An Intent for the request's view: the request is stored and its key put in the extras,
        /// so the activity takes the request's view model.
        /// </summary>
        protected virtual Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var viewType = GetViewType(request.ViewModelType);
            Context context = (Context)AndroidHost.Application ?? CurrentActivity;
            var intent = new Intent(context, viewType);
            // The extras carry only a key into a table kept in this process, so an activity
            // recreated in a new process finds no request and loads a view model for its own type
            // instead. MvvmCross puts the serialized request text itself into the extras under the
            // same MvxLaunchData key.
            intent.PutExtra(MvxAndroidViewModelRequests.ExtraKey, MvxAndroidViewModelRequests.Store(request));
            return intent;
        }

        protected virtual Task<bool> CloseActivity(IMvxViewModel viewModel, MvxActivityPresentationAttribute attribute)
        {
            var activity = AndroidHost.Activities.LastOrDefault(candidate => !candidate.IsFinishing && candidate is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            if (activity == null)
            {
                return Task.FromResult(false);
            }

            activity.Finish();
            return Task.FromResult(true);
        }

        protected virtual Task<bool> ShowFragment(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var host = CurrentActivity as FragmentActivity;
            if (attribute.ActivityHostViewModelType != null && !IsHostedBy(host, attribute.ActivityHostViewModelType))
            {
                // The host activity is started first (unless it is starting already); the fragment
                // follows once the host has its content.
                bool hostStarting;
                lock (_pendingFragments)
                {
                    _pendingFragments.Add((attribute.ActivityHostViewModelType, () => ShowFragment(view, attribute, request)));
                    hostStarting = _startingActivities.Any(type => type != null && attribute.ActivityHostViewModelType.IsAssignableFrom(type));
                }

                if (hostStarting)
                {
                    return Task.FromResult(true);
                }

                var hostRequest = new MvxViewModelRequest(attribute.ActivityHostViewModelType);
                var hostViewType = GetViewType(attribute.ActivityHostViewModelType);
                return ShowActivity(hostViewType, new MvxActivityPresentationAttribute { ViewType = hostViewType, ViewModelType = attribute.ActivityHostViewModelType }, hostRequest);
            }

            if (host == null)
            {
                throw new MvxException($"No activity is shown to host {view.Name}");
            }

            var fragmentManager = host.SupportFragmentManager;
            if (attribute.FragmentHostViewType != null)
            {
                var hostFragment = GetFragmentByViewType(attribute.FragmentHostViewType)
                                   ?? throw new MvxException($"No fragment of {attribute.FragmentHostViewType.Name} is shown to host {view.Name}");
                fragmentManager = hostFragment.ChildFragmentManager;
            }

            var fragment = CreateFragment(view, request);
            var tag = FragmentTag(attribute);
            var transaction = fragmentManager.BeginTransaction();
            if (attribute.EnterAnimation != int.MinValue && attribute.ExitAnimation != int.MinValue)
            {
                if (attribute.PopEnterAnimation != int.MinValue && attribute.PopExitAnimation != int.MinValue)
                {
                    transaction.SetCustomAnimations(attribute.EnterAnimation, attribute.ExitAnimation, attribute.PopEnterAnimation, attribute.PopExitAnimation);
                }
                else
                {
                    transaction.SetCustomAnimations(attribute.EnterAnimation, attribute.ExitAnimation);
                }
            }

            if (attribute.TransitionStyle != int.MinValue)
            {
                transaction.SetTransition(attribute.TransitionStyle);
            }

            transaction.Replace(attribute.FragmentContentId, fragment, tag);
            if (attribute.AddToBackStack)
            {
                transaction.AddToBackStack(tag);
            }

            transaction.CommitNowAllowingStateLoss();
            return Task.FromResult(true);
        }

        protected virtual Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            if (attribute.FragmentHostViewType != null)
            {
                var hostFragment = GetFragmentByViewType(attribute.FragmentHostViewType);
                if (hostFragment != null && TryPerformCloseFragmentTransaction(hostFragment.ChildFragmentManager, attribute))
                {
                    return Task.FromResult(true);
                }
            }

            return Task.FromResult(TryPerformCloseFragmentTransaction(CurrentFragmentManager, attribute));
        }

        protected virtual Task<bool> ShowDialogFragment(Type view, MvxDialogFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var host = CurrentActivity as FragmentActivity ?? throw new MvxException($"No activity is shown to host {view.Name}");
            var fragment = CreateFragment(view, request) as DialogFragment ?? throw new MvxException($"{view.Name} is not a dialog fragment");
            fragment.Cancelable = attribute.Cancelable;
            var fragmentManager = host.SupportFragmentManager;
            var transaction = fragmentManager.BeginTransaction().Add(fragment, FragmentTag(attribute));
            if (attribute.AddToBackStack)
            {
                transaction.AddToBackStack(FragmentTag(attribute));
            }

            transaction.CommitNowAllowingStateLoss();
            return Task.FromResult(true);
        }

        protected virtual Task<bool> CloseDialogFragment(IMvxViewModel viewModel, MvxDialogFragmentPresentationAttribute attribute)
        {
            var fragment = AllFragments().OfType<DialogFragment>().LastOrDefault(candidate => candidate is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            if (fragment == null)
            {
                return Task.FromResult(false);
            }

            fragment.Dismiss();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Pops the attribute's fragment from the back stack of the manager (with what lies above
        /// it) or, when it is not on the back stack, removes it.
        /// </summary>
        protected virtual bool TryPerformCloseFragmentTransaction(FragmentManager fragmentManager, MvxFragmentPresentationAttribute attribute)
        {
            if (fragmentManager == null)
            {
                return false;
            }

            var tag = FragmentTag(attribute);
            for (var i = fragmentManager.BackStackEntryCount - 1; i >= 0; i--)
            {
                if (fragmentManager.GetBackStackEntryAt(i).Name == tag)
                {
                    return fragmentManager.PopBackStackImmediate(tag, FragmentManager.PopBackStackInclusive);
                }
            }

            var fragment = fragmentManager.FindFragmentByTag(tag);
            if (fragment == null)
            {
                return false;
            }

            fragmentManager.BeginTransaction().Remove(fragment).CommitNowAllowingStateLoss();
            return true;
        }

        /// <summary>
        /// The last shown fragment of the type in the activity on top, nested ones included.
        /// </summary>
        protected Fragment GetFragmentByViewType(Type type)
        {
            return AllFragments(CurrentFragmentManager).LastOrDefault(fragment => type.IsInstanceOfType(fragment));
        }

        protected virtual Fragment CreateFragment(Type view, MvxViewModelRequest request)
        {
            var fragment = (Fragment)Activator.CreateInstance(view);
            var arguments = new Bundle();
            arguments.PutString(MvxAndroidViewModelRequests.ExtraKey, MvxAndroidViewModelRequests.Store(request));
            fragment.Arguments = arguments;
            if (fragment is IMvxView mvxView)
            {
                mvxView.ViewModel = MvxAndroidViewModelRequests.ViewModelFor(fragment, arguments);
            }

            return fragment;
        }

        /// <summary>
        /// Runs the fragments that waited for an activity of this view model to be created.
        /// </summary>
        internal void OnActivityCreated(Activity activity)
        {
            var viewModelType = (activity as IMvxView)?.ViewModel?.GetType();
            if (viewModelType == null)
            {
                return;
            }

            List<Func<Task<bool>>> ready;
            lock (_pendingFragments)
            {
                _startingActivities.Remove(viewModelType);
                ready = _pendingFragments.Where(pending => pending.HostViewModelType.IsAssignableFrom(viewModelType)).Select(pending => pending.Show).ToList();
                _pendingFragments.RemoveAll(pending => pending.HostViewModelType.IsAssignableFrom(viewModelType));
            }

            foreach (var show in ready)
            {
                show();
            }
        }

        private static string FragmentTag(MvxFragmentPresentationAttribute attribute)
        {
            return attribute.Tag ?? attribute.ViewType?.FullName;
        }

        private static bool IsHostedBy(Activity activity, Type hostViewModelType)
        {
            var viewModel = (activity as IMvxView)?.ViewModel;
            return viewModel != null && hostViewModelType.IsInstanceOfType(viewModel);
        }

        private static IEnumerable<MvxFragmentPresentationAttribute> FragmentAttributes(Type viewType)
        {
            return viewType.GetCustomAttributes(typeof(MvxFragmentPresentationAttribute), true).OfType<MvxFragmentPresentationAttribute>();
        }

        private MvxPresentationAttributeAction ActionFor(IMvxPresentationAttribute attribute)
        {
            // The lookup walks up the attribute's base types, so a subclass of a registered
            // attribute gets its base's action; for example, a view pager fragment attribute is
            // shown as a plain fragment. MvvmCross looks up only the attribute's exact type and
            // throws KeyNotFoundException when no action is registered for it.
            for (var type = attribute.GetType(); type != null; type = type.BaseType)
            {
                if (AttributeTypesToActionsDictionary.TryGetValue(type, out var action))
                {
                    return action;
                }
            }

            throw new MvxException($"No presentation action is registered for {attribute.GetType().Name}");
        }

        private object FindView(IMvxViewModel viewModel)
        {
            var activity = AndroidHost.Activities.LastOrDefault(candidate => !candidate.IsFinishing && candidate is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            var fragment = AllFragments().LastOrDefault(candidate => candidate is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            return (object)fragment ?? activity;
        }

        private static IEnumerable<Fragment> AllFragments()
        {
            return AndroidHost.Activities.OfType<FragmentActivity>().SelectMany(activity => AllFragments(activity.SupportFragmentManager));
        }

        private static IEnumerable<Fragment> AllFragments(FragmentManager fragmentManager)
        {
            if (fragmentManager == null)
            {
                yield break;
            }

            foreach (var fragment in fragmentManager.Fragments)
            {
                yield return fragment;
                foreach (var child in AllFragments(fragment.ChildFragmentManager))
                {
                    yield return child;
                }
            }
        }

        private Dictionary<Type, List<Type>> ViewsByViewModel()
        {
            if (_viewsByViewModel != null)
            {
                return _viewsByViewModel;
            }

            var map = new Dictionary<Type, List<Type>>();
            foreach (var assembly in _androidViewAssemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    types = exception.Types.Where(type => type != null).ToArray();
                }

                foreach (var type in types.Where(type => type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters).OrderBy(type => type.FullName, StringComparer.Ordinal))
                {
                    if (!typeof(Activity).IsAssignableFrom(type) && !typeof(Fragment).IsAssignableFrom(type))
                    {
                        continue;
                    }

                    var viewModelType = MvxAndroidViewModelRequests.ViewModelTypeOf(type);
                    if (viewModelType == null)
                    {
                        continue;
                    }

                    if (!map.TryGetValue(viewModelType, out var views))
                    {
                        map[viewModelType] = views = new List<Type>();
                    }

                    views.Add(type);
                }
            }

            _viewsByViewModel = map;
            return map;
        }

        private static Task<bool> OnMainThread(Func<Task<bool>> action)
        {
            if (global::Android.OS.Looper.MainLooper.IsCurrentThread)
            {
                return action();
            }

            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(global::Android.OS.Looper.MainLooper).Post(async () =>
            {
                try
                {
                    completion.TrySetResult(await action());
                }
                catch (Exception exception)
                {
                    completion.TrySetException(exception);
                }
            });
            return completion.Task;
        }
    }
}

// Stand-in for MvvmCross's Android fragments (IMvxFragmentView, MvxFragment, MvxFragment<T>,
// MvxDialogFragment, MvxDialogFragment<T> and the fragment-cacheable check): AndroidX fragments
// with a binding context over their activity; the presenter sets the view model before the
// fragment is added (a fragment added otherwise loads one for its type), OnViewModelSet runs
// once it is set, and the lifecycle is passed on to the view model.
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    public interface IMvxFragmentView : IMvxView, IMvxBindingContextOwner
    {
        new IMvxAndroidBindingContext BindingContext { get; set; }

        string UniqueImmutableCacheTag { get; }
    }

    /// <summary>
    /// The binding and view model plumbing that fragments and dialog fragments share.
    /// </summary>
    internal sealed class MvxFragmentViewState
    {
        private readonly AndroidX.Fragment.App.Fragment _fragment;
        private IMvxAndroidBindingContext _bindingContext;
        private object _dataContext;

        public MvxFragmentViewState(AndroidX.Fragment.App.Fragment fragment)
        {
            _fragment = fragment;
        }

        public IMvxAndroidBindingContext BindingContext
        {
            get => _bindingContext;
            set
            {
                _bindingContext = value;
                if (value != null && value.DataContext == null && _dataContext != null)
                {
                    value.DataContext = _dataContext;
                }
            }
        }

        public object DataContext
        {
            get => _bindingContext?.DataContext ?? _dataContext;
            set
            {
                _dataContext = value;
                if (_bindingContext != null)
                {
                    _bindingContext.DataContext = value;
                }
            }
        }

        public void EnsureBindingContext(Context context)
        {
            if (_bindingContext == null && context != null)
            {
                BindingContext = new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder ?? new MvxContextLayoutInflaterHolder(context));
            }
        }

        private sealed class MvxContextLayoutInflaterHolder : IMvxLayoutInflaterHolder
        {
            private readonly Context _context;

            public MvxContextLayoutInflaterHolder(Context context)
            {
                _context = context;
            }

            public LayoutInflater LayoutInflater => LayoutInflater.From(_context);
        }
    }

    public class MvxFragment : AndroidX.Fragment.App.Fragment, IMvxFragmentView
    {
        private readonly MvxFragmentViewState _state;

        public MvxFragment()
        {
            _state = new MvxFragmentViewState(this);
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _state = new MvxFragmentViewState(this);
        }

        public IMvxAndroidBindingContext BindingContext
        {
            get => _state.BindingContext;
            set => _state.BindingContext = value;
        }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext
        {
            get => _state.BindingContext;
            set => _state.BindingContext = (IMvxAndroidBindingContext)value;
        }

        public object DataContext
        {
            get => _state.DataContext;
            set => _state.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public virtual string UniqueImmutableCacheTag => Tag;

        public virtual void OnViewModelSet()
        {
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            _state.EnsureBindingContext(context);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _state.EnsureBindingContext(Activity);
            if (ViewModel == null)
            {
                var viewModel = MvxAndroidViewModelRequests.ViewModelFor(this, Arguments);
                if (viewModel != null)
                {
                    ViewModel = viewModel;
                }
            }

            ViewModel?.ViewCreated();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _state.EnsureBindingContext(Activity);
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext?.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            var viewModel = ViewModel;
            base.OnDestroy();
            viewModel?.ViewDestroy(IsRemoving || Activity == null || Activity.IsFinishing);
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public MvxFragment()
        {
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }

    public class MvxDialogFragment : AndroidX.Fragment.App.DialogFragment, IMvxFragmentView
    {
        private readonly MvxFragmentViewState _state;

        public MvxDialogFragment()
        {
            _state = new MvxFragmentViewState(this);
        }

        public IMvxAndroidBindingContext BindingContext
        {
            get => _state.BindingContext;
            set => _state.BindingContext = value;
        }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext
        {
            get => _state.BindingContext;
            set => _state.BindingContext = (IMvxAndroidBindingContext)value;
        }

        public object DataContext
        {
            get => _state.DataContext;
            set => _state.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public virtual string UniqueImmutableCacheTag => Tag;

        public virtual void OnViewModelSet()
        {
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            _state.EnsureBindingContext(context);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _state.EnsureBindingContext(Activity);
            if (ViewModel == null)
            {
                var viewModel = MvxAndroidViewModelRequests.ViewModelFor(this, Arguments);
                if (viewModel != null)
                {
                    ViewModel = viewModel;
                }
            }

            ViewModel?.ViewCreated();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _state.EnsureBindingContext(Activity);
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext?.ClearAllBindings();
        }

        public override void OnDestroy()
        {
            var viewModel = ViewModel;
            base.OnDestroy();
            viewModel?.ViewDestroy(true);
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }

    public static class MvxFragmentExtensions
    {
        /// <summary>
        /// True when a fragment presentation attribute of the fragment type is cacheable and
        /// hosted by the activity type's view model (or names no host).
        /// </summary>
        public static bool IsFragmentCacheable(this Type fragmentType, Type fragmentActivityParentType)
        {
            var hostViewModelType = fragmentActivityParentType == null ? null : MvxAndroidViewModelRequests.ViewModelTypeOf(fragmentActivityParentType);
            return fragmentType.GetCustomAttributes(typeof(MvxFragmentPresentationAttribute), true)
                               .OfType<MvxFragmentPresentationAttribute>()
                               .Any(attribute => attribute.IsCacheableFragment
                                                 && (attribute.ActivityHostViewModelType == null
                                                     || hostViewModelType == null
                                                     || attribute.ActivityHostViewModelType == hostViewModelType));
        }
    }
}

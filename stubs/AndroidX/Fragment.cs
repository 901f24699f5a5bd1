// Stand-in for AndroidX Fragment (AndroidX.Fragment.App): fragments whose lifecycle follows
// their activity in Android's order, a fragment manager whose transactions add, replace, remove,
// show and hide fragments in their containers and keep a back stack that back pops, dialog
// fragments and pager adapters.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

[assembly: JavaStandInAssembly]

namespace AndroidX.Fragment.App
{
    public partial class Fragment : Java.Lang.Object
    {
        private FragmentManager _childManager;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public View View { get; internal set; }

        public Bundle Arguments { get; set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public Fragment ParentFragment { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        public FragmentManager ParentFragmentManager => FragmentManager;

        public FragmentManager ChildFragmentManager => _childManager ??= new FragmentManager(Activity, this);

        public bool IsAdded { get; internal set; }

        public bool IsHidden { get; internal set; }

        public bool IsDetached { get; internal set; }

        public bool IsRemoving { get; internal set; }

        public bool IsResumed => State == FragmentState.Resumed;

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.Visibility == ViewStates.Visible;

        /// <summary>
        /// Always false in this stub; AndroidX reports true once the fragment's state has been
        /// saved, and until it is restored or started again.
        /// </summary>
        public bool IsStateSaved => false;

        public bool UserVisibleHint { get; set; } = true;

        public bool RetainInstance { get; set; }

        public bool HasOptionsMenu { get; private set; }

        public Android.Content.Res.Resources Resources => Activity?.Resources ?? AndroidHost.Resources;

        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);

        internal FragmentState State { get; set; }

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to an activity.");

        public Context RequireContext() => RequireActivity();

        public View RequireView() => View ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " did not return a View from onCreateView()");

        public Bundle RequireArguments() => Arguments ?? throw new Java.Lang.IllegalStateException("Fragment " + this + " does not have any arguments.");

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);

        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityForResult(intent, requestCode);

        public void RequestPermissions(string[] permissions, int requestCode) => RequireActivity().RequestPermissions(permissions, requestCode);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void SetUserVisibleHint(bool isVisibleToUser) => UserVisibleHint = isVisibleToUser;

        public override string ToString() => GetType().Name + "{" + GetHashCode().ToString("x") + (Tag == null ? "" : " tag=" + Tag) + "}";

        /// <summary>Moves the fragment up or down its lifecycle to the given state.</summary>
        internal void MoveTo(FragmentState target, ViewGroup container)
        {
            while (State < target)
            {
                switch (State)
                {
                    case FragmentState.Initial:
                        OnAttach(Activity);
                        State = FragmentState.Attached;
                        break;
                    case FragmentState.Attached:
                        // The lifecycle here always hands null as the saved state, to OnCreate and
                        // to the view callbacks below; AndroidX passes the bundle saved earlier
                        // when a fragment is recreated.
                        OnCreate(null);
                        State = FragmentState.Created;
                        break;
                    case FragmentState.Created:
                        View = OnCreateView(LayoutInflater.From(Activity), container, null);
                        if (View != null)
                        {
                            if (container != null && View.Parent == null)
                            {
                                container.AddView(View);
                            }
                            if (IsHidden)
                            {
                                View.Visibility = ViewStates.Gone;
                            }
                            OnViewCreated(View, null);
                        }
                        OnActivityCreated(null);
                        OnViewStateRestored(null);
                        State = FragmentState.ViewCreated;
                        break;
                    case FragmentState.ViewCreated:
                        OnStart();
                        State = FragmentState.Started;
                        _childManager?.MoveAll(FragmentState.Started);
                        break;
                    case FragmentState.Started:
                        OnResume();
                        State = FragmentState.Resumed;
                        _childManager?.MoveAll(FragmentState.Resumed);
                        break;
                    default:
                        return;
                }
            }
            while (State > target)
            {
                switch (State)
                {
                    case FragmentState.Resumed:
                        _childManager?.MoveAll(FragmentState.Started);
                        OnPause();
                        State = FragmentState.Started;
                        break;
                    case FragmentState.Started:
                        _childManager?.MoveAll(FragmentState.ViewCreated);
                        OnStop();
                        State = FragmentState.ViewCreated;
                        break;
                    case FragmentState.ViewCreated:
                        _childManager?.MoveAll(FragmentState.Created);
                        OnDestroyView();
                        if (View?.Parent is ViewGroup parent)
                        {
                            parent.RemoveView(View);
                        }
                        View = null;
                        State = FragmentState.Created;
                        break;
                    case FragmentState.Created:
                        _childManager?.MoveAll(FragmentState.Initial);
                        OnDestroy();
                        State = FragmentState.Attached;
                        break;
                    case FragmentState.Attached:
                        OnDetach();
                        State = FragmentState.Initial;
                        break;
                }
            }
        }

        public interface IInstantiationException
        {
        }
    }

    internal enum FragmentState
    {
        Initial,
        Attached,
        Created,
        ViewCreated,
        Started,
        Resumed,
    }

    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager _supportFragmentManager;

        static FragmentActivity()
        {
            AndroidHost.FragmentBackStackPopper = activity =>
                activity is FragmentActivity fragmentActivity && fragmentActivity.SupportFragmentManager.PopBackStackImmediate();
        }

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => _supportFragmentManager ??= new FragmentManager(this, null);

        internal FragmentState HostState { get; private set; } = FragmentState.Initial;

        public override void SetContentView(int layoutResID)
        {
            base.SetContentView(layoutResID);
            SupportFragmentManager.AddLayoutFragments(Window.DecorView);
        }

        public override void SetContentView(View view)
        {
            base.SetContentView(view);
            SupportFragmentManager.AddLayoutFragments(Window.DecorView);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HostState = FragmentState.Created;
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            Move(FragmentState.ViewCreated);
        }

        protected override void OnStart()
        {
            base.OnStart();
            Move(FragmentState.Started);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            Move(FragmentState.Resumed);
        }

        protected override void OnPause()
        {
            Move(FragmentState.Started);
            base.OnPause();
        }

        protected override void OnStop()
        {
            Move(FragmentState.ViewCreated);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            Move(FragmentState.Initial);
            base.OnDestroy();
        }

        private void Move(FragmentState state)
        {
            HostState = state;
            SupportFragmentManager.MoveAll(state);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            foreach (var fragment in SupportFragmentManager.Fragments.ToList())
            {
                fragment.OnActivityResult(requestCode, (int)resultCode, data);
            }
        }
    }

    public interface IBackStackEntry : IJavaObject
    {
        string Name { get; }

        int Id { get; }
    }

    /// <summary>The fragments of an activity (or of a parent fragment) and their back stack.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        private readonly FragmentActivity _activity;
        private readonly Fragment _parent;
        private readonly List<Fragment> _fragments = new List<Fragment>();
        private readonly List<BackStackRecord> _backStack = new List<BackStackRecord>();
        private readonly List<IOnBackStackChangedListener> _listeners = new List<IOnBackStackChangedListener>();
        private readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        private int _nextId = 1;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            _activity = activity;
            _parent = parent;
        }

        public IList<Fragment> Fragments => _fragments.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public bool IsDestroyed => _activity?.IsDestroyed ?? false;

        /// <summary>
        /// Always false in this stub; in AndroidX it becomes true after the host saves its state,
        /// and committing a transaction then throws unless state loss is allowed.
        /// </summary>
        public bool IsStateSaved => false;

        /// <summary>
        /// This stub returns the most recently added fragment, or null if none are left; AndroidX
        /// returns only the fragment set through SetPrimaryNavigationFragment, and null when none
        /// was set.
        /// </summary>
        public Fragment PrimaryNavigationFragment => _fragments.LastOrDefault();

        public event EventHandler BackStackChanged;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => _fragments.LastOrDefault(f => f.Id == id || f.View?.Id == id);

        public Fragment FindFragmentByTag(string tag) => _fragments.LastOrDefault(f => f.Tag == tag);

        public IBackStackEntry GetBackStackEntryAt(int index) => _backStack[index];

        public void AddOnBackStackChangedListener(IOnBackStackChangedListener listener) => _listeners.Add(listener);

        public void RemoveOnBackStackChangedListener(IOnBackStackChangedListener listener) => _listeners.Remove(listener);

        public void PopBackStack() => Post(() => PopBackStackImmediate());

        public void PopBackStack(string name, int flags) => Post(() => PopBackStackImmediate(name, flags));

        public void PopBackStack(int id, int flags) => Post(() => PopTo(r => r.Id == id, (flags & PopBackStackInclusive) != 0));

        public bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0)
            {
                return false;
            }
            var record = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            record.Transaction.Undo();
            NotifyBackStack();
            return true;
        }

        public bool PopBackStackImmediate(string name, int flags) => PopTo(r => name == null || r.Name == name, (flags & PopBackStackInclusive) != 0);

        private bool PopTo(Func<BackStackRecord, bool> match, bool inclusive)
        {
            var index = _backStack.FindLastIndex(r => match(r));
            if (index < 0)
            {
                return false;
            }
            var stop = inclusive ? index : index + 1;
            var popped = false;
            while (_backStack.Count > stop)
            {
                popped |= PopBackStackImmediate();
            }
            return popped;
        }

        public bool ExecutePendingTransactions()
        {
            var any = _pending.Count > 0;
            foreach (var transaction in _pending.ToList())
            {
                Run(transaction);
            }
            return any;
        }

        internal void Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            Post(() => Run(transaction));
        }

        internal void Run(FragmentTransaction transaction)
        {
            if (!_pending.Remove(transaction) && transaction.Done)
            {
                return;
            }
            if (transaction.Done)
            {
                return;
            }
            transaction.Done = true;
            transaction.Apply();
            if (transaction.BackStackName != null || transaction.AddedToBackStack)
            {
                _backStack.Add(new BackStackRecord(transaction, transaction.BackStackName, _backStack.Count));
                NotifyBackStack();
            }
        }

        private void NotifyBackStack()
        {
            foreach (var listener in _listeners.ToList())
            {
                listener.OnBackStackChanged();
            }
            BackStackChanged?.Invoke(this, EventArgs.Empty);
        }

        private static void Post(Action action) => new Handler(Looper.MainLooper).Post(action);

        private FragmentState Target => _parent?.State ?? _activity?.HostState ?? FragmentState.Initial;

        internal ViewGroup Container(int containerId)
        {
            if (containerId == 0)
            {
                return null;
            }
            return (_parent?.View?.FindViewById(containerId) ?? _activity?.FindViewById(containerId)) as ViewGroup;
        }

        internal void AddFragment(Fragment fragment, int containerId, string tag)
        {
            if (!_fragments.Contains(fragment))
            {
                _fragments.Add(fragment);
            }
            fragment.Activity = _activity;
            fragment.FragmentManager = this;
            fragment.ParentFragment = _parent;
            fragment.Id = containerId != 0 ? containerId : fragment.Id;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.IsAdded = true;
            fragment.IsRemoving = false;
            fragment.MoveTo(Target, Container(containerId));
        }

        /// <summary>A fragment that a back-stack entry keeps loses only its view, as on Android.</summary>
        internal void RemoveFragment(Fragment fragment, bool keptOnBackStack = false)
        {
            if (!_fragments.Remove(fragment))
            {
                return;
            }
            fragment.IsRemoving = true;
            fragment.MoveTo(keptOnBackStack ? FragmentState.Created : FragmentState.Initial, null);
            fragment.IsAdded = false;
        }

        internal IEnumerable<Fragment> InContainer(int containerId) => _fragments.Where(f => f.Id == containerId).ToList();

        internal void MoveAll(FragmentState state)
        {
            foreach (var fragment in _fragments.ToList())
            {
                fragment.MoveTo(state, Container(fragment.Id));
            }
        }

        /// <summary>Fragments named by a layout's fragment elements are added when the layout is set.</summary>
        internal void AddLayoutFragments(View root)
        {
            Walk(root, view =>
            {
                var name = view.Attributes?.GetAttributeValue(null, "class") ?? view.Attributes?.GetAttributeValue("http://schemas.android.com/apk/res/android", "name");
                if (name == null || FindFragmentById(view.Id) != null)
                {
                    return;
                }
                var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                    .SelectMany(a =>
                    {
                        try
                        {
                            return a.GetTypes();
                        }
                        catch (System.Reflection.ReflectionTypeLoadException e)
                        {
                            return e.Types.Where(t => t != null).ToArray();
                        }
                    })
                    .FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t)
                        && (string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)
                            || t.GetCustomAttributes(typeof(RegisterAttribute), false).OfType<RegisterAttribute>().Any(r => r.Name.Replace('/', '.') == name)));
                if (type != null)
                {
                    AddFragment((Fragment)Activator.CreateInstance(type), view.Id, view.Attributes.GetAttributeValue("http://schemas.android.com/apk/res/android", "tag"));
                }
            });
        }

        private static void Walk(View view, Action<View> visit)
        {
            visit(view);
            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Walk(group.GetChildAt(i), visit);
                }
            }
        }

        internal int NextId() => _nextId++;

        public interface IOnBackStackChangedListener : IJavaObject
        {
            void OnBackStackChanged();
        }

        private sealed class BackStackRecord : Java.Lang.Object, IBackStackEntry
        {
            internal BackStackRecord(FragmentTransaction transaction, string name, int id)
            {
                Transaction = transaction;
                Name = name;
                Id = id;
            }

            internal FragmentTransaction Transaction { get; }

            public string Name { get; }

            public int Id { get; }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;
        public const int TransitFragmentFade = 4099;

        private readonly FragmentManager _manager;
        private readonly List<(string Op, Fragment Fragment, int Container, string Tag)> _ops = new List<(string, Fragment, int, string)>();
        private readonly List<Action> _undo = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        internal bool Done { get; set; }

        internal string BackStackName { get; private set; }

        internal bool AddedToBackStack { get; private set; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op("add", fragment, containerViewId, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op("add", fragment, containerViewId, tag);

        public FragmentTransaction Add(Fragment fragment, string tag) => Op("add", fragment, 0, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op("replace", fragment, containerViewId, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op("replace", fragment, containerViewId, tag);

        public FragmentTransaction Remove(Fragment fragment) => Op("remove", fragment, 0, null);

        public FragmentTransaction Show(Fragment fragment) => Op("show", fragment, 0, null);

        public FragmentTransaction Hide(Fragment fragment) => Op("hide", fragment, 0, null);

        /// <summary>
        /// Attach and Detach only show and hide the fragment in this stub; AndroidX detach destroys
        /// the fragment's view while keeping it in the manager, and attach creates that view again.
        /// </summary>
        public FragmentTransaction Attach(Fragment fragment) => Op("show", fragment, 0, null);

        public FragmentTransaction Detach(Fragment fragment) => Op("hide", fragment, 0, null);

        public FragmentTransaction AddToBackStack(string name)
        {
            AddedToBackStack = true;
            BackStackName = name;
            return this;
        }

        /// <summary>
        /// The animation, transition, reordering and primary-fragment settings on this and the next
        /// lines are ignored in this stub; AndroidX applies them when the transaction runs.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction SetTransition(int transit) => this;

        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        public FragmentTransaction SetPrimaryNavigationFragment(Fragment fragment) => this;

        /// <summary>
        /// A no-op in this stub; in AndroidX a later AddToBackStack on the same transaction throws
        /// IllegalStateException.
        /// </summary>
        public FragmentTransaction DisallowAddToBackStack() => this;

        private FragmentTransaction Op(string op, Fragment fragment, int container, string tag)
        {
            _ops.Add((op, fragment, container, tag));
            return this;
        }

        public int Commit()
        {
            _manager.Enqueue(this);
            // Always 0 in this stub; AndroidX returns the new back-stack entry's identifier when
            // AddToBackStack was called, and a negative number otherwise.
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow() => _manager.Run(this);

        public void CommitNowAllowingStateLoss() => CommitNow();

        internal void Apply()
        {
            foreach (var (op, fragment, container, tag) in _ops)
            {
                switch (op)
                {
                    case "add":
                        _manager.AddFragment(fragment, container, tag);
                        _undo.Add(() => _manager.RemoveFragment(fragment));
                        break;
                    case "replace":
                        foreach (var old in _manager.InContainer(container))
                        {
                            if (old == fragment)
                            {
                                continue;
                            }
                            _manager.RemoveFragment(old, AddedToBackStack);
                            var oldTag = old.Tag;
                            _undo.Add(() => _manager.AddFragment(old, container, oldTag));
                        }
                        _manager.AddFragment(fragment, container, tag);
                        _undo.Add(() => _manager.RemoveFragment(fragment));
                        break;
                    case "remove":
                        var id = fragment.Id;
                        var removedTag = fragment.Tag;
                        _manager.RemoveFragment(fragment, AddedToBackStack);
                        _undo.Add(() => _manager.AddFragment(fragment, id, removedTag));
                        break;
                    case "show":
                        SetHidden(fragment, false);
                        _undo.Add(() => SetHidden(fragment, true));
                        break;
                    case "hide":
                        SetHidden(fragment, true);
                        _undo.Add(() => SetHidden(fragment, false));
                        break;
                }
            }
        }

        private static void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden == hidden)
            {
                return;
            }
            fragment.IsHidden = hidden;
            if (fragment.View != null)
            {
                fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }
            fragment.OnHiddenChanged(hidden);
        }

        /// <summary>Undoes the transaction's operations in reverse order, as popping it does.</summary>
        internal void Undo()
        {
            for (var i = _undo.Count - 1; i >= 0; i--)
            {
                _undo[i]();
            }
            _undo.Clear();
        }
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        public const int StyleNoFrame = 2;

        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        /// <summary>
        /// Both arguments are ignored in this stub; AndroidX applies the style and theme to the
        /// dialog it creates.
        /// </summary>
        public void SetStyle(int style, int theme)
        {
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void Show(FragmentManager manager, string tag)
        {
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public override void OnStart()
        {
            base.OnStart();
            if (ShowsDialog)
            {
                Dialog ??= OnCreateDialog(null);
                if (View != null && Dialog.Window.DecorView is ViewGroup)
                {
                    Dialog.SetContentView(View);
                }
                Dialog.SetCancelable(Cancelable);
                Dialog.SetOnDismissListener(this);
                Dialog.Show();
            }
        }

        public override void OnStop()
        {
            Dialog?.Hide();
            base.OnStop();
        }

        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            if (IsAdded)
            {
                FragmentManager.BeginTransaction().Remove(this).Commit();
            }
        }

        public void DismissAllowingStateLoss() => Dismiss();

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (IsAdded && !IsRemoving)
            {
                FragmentManager.BeginTransaction().Remove(this).Commit();
            }
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }
    }

    public abstract partial class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorResumeOnlyCurrentFragment = 1;

        private readonly FragmentManager _manager;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            _manager = fm;
        }

        /// <summary>
        /// The behavior argument is dropped in this stub; in AndroidX,
        /// BehaviorResumeOnlyCurrentFragment keeps every page except the current one below the
        /// resumed state.
        /// </summary>
        protected FragmentPagerAdapter(FragmentManager fm, int behavior)
            : this(fm)
        {
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var tag = "android:switcher:" + container.Id + ":" + position;
            var fragment = _manager.FindFragmentByTag(tag) ?? GetItem(position);
            if (!fragment.IsAdded)
            {
                _manager.BeginTransaction().Add(container.Id, fragment, tag).CommitNow();
            }
            return fragment;
        }

        /// <summary>
        /// Empty in this stub, so pages stay attached; AndroidX detaches the page's fragment here.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }

    /// <summary>
    /// Behaves exactly like FragmentPagerAdapter in this stub; AndroidX's state adapter removes
    /// pages that leave the window and saves their state, so it can restore them later.
    /// </summary>
    public abstract class FragmentStatePagerAdapter : FragmentPagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm)
            : base(fm)
        {
        }
    }
}

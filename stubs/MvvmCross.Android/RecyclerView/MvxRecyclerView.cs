// Stand-in for MvvmCross's recycler view support (MvxRecyclerView, MvxRecyclerAdapter,
// IMvxRecyclerAdapter, MvxRecyclerViewHolder, IMvxRecyclerViewHolder, MvxViewHolderBoundEventArgs)
// under both names the app uses, the support library's and AndroidX's: AndroidX's adapter derives
// from the support library's and the support library's view from AndroidX's, so that one adapter
// or view fits fields of either name (a layout that names the support library's view is found as
// both). The adapter shows ItemsSource, follows its collection changes, inflates each item's
// template with its MvxBind bindings and binds it with the item as data context; a tap on an
// item runs ItemClick with the item.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Droid.Support.V7.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;
using IMvxSupportTemplateSelector = MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates.IMvxTemplateSelector;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace MvvmCross.Droid.Support.V7.RecyclerView.Model
{
    public class MvxViewHolderBoundEventArgs : EventArgs
    {
        public MvxViewHolderBoundEventArgs(int itemPosition, object dataContext, AndroidRecyclerView.ViewHolder holder)
        {
            ItemPosition = itemPosition;
            DataContext = dataContext;
            Holder = holder;
        }

        public int ItemPosition { get; }

        public object DataContext { get; }

        public AndroidRecyclerView.ViewHolder Holder { get; }
    }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object DataContext { get; set; }

        int Id { get; set; }

        void OnAttachedToWindow();

        void OnDetachedFromWindow();

        void OnViewRecycled();
    }

    /// <summary>
    /// In this stub the support library's adapter is built on AndroidX's RecyclerView.Adapter,
    /// unlike MvvmCross, where it is built on the support library's own RecyclerView.Adapter.
    /// </summary>
    public class MvxRecyclerAdapter : AndroidRecyclerView.Adapter, IMvxRecyclerAdapter
    {
        private IEnumerable _itemsSource;
        private IDisposable _collectionSubscription;
        private IMvxSupportTemplateSelector _itemTemplateSelector;

        public MvxRecyclerAdapter()
            : this(MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
        }

        protected MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The context whose layout inflater holder item contexts share.
        /// </summary>
        protected IMvxAndroidBindingContext BindingContext { get; set; }

        public event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;

        public ICommand ItemClick { get; set; }

        public ICommand ItemLongClick { get; set; }

        public IMvxSupportTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                if (ReferenceEquals(_itemTemplateSelector, value))
                {
                    return;
                }

                _itemTemplateSelector = value;
                if (_itemsSource != null)
                {
                    NotifyDataSetChanged();
                }
            }
        }

        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public override int ItemCount => _itemsSource.Count();

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (ReferenceEquals(_itemsSource, value))
            {
                return;
            }

            _collectionSubscription?.Dispose();
            _collectionSubscription = null;
            _itemsSource = value;
            if (value is INotifyCollectionChanged observable)
            {
                _collectionSubscription = new MvxNotifyCollectionChangedEventSubscription(observable, OnItemsSourceCollectionChanged);
            }

            NotifyDataSetChanged();
        }

        public virtual object GetItem(int viewPosition)
        {
            var items = _itemsSource;
            if (items == null || viewPosition < 0 || viewPosition >= items.Count())
            {
                return null;
            }

            return items.ElementAt(viewPosition);
        }

        /// <summary>
        /// The view position of an item position (the same here; an adapter that repeats its
        /// items maps them).
        /// </summary>
        protected virtual int GetViewPosition(int itemsSourcePosition)
        {
            return itemsSourcePosition;
        }

        protected virtual int GetViewPosition(object item)
        {
            return GetViewPosition(_itemsSource.GetPosition(item));
        }

        public override int GetItemViewType(int position)
        {
            return ItemTemplateSelector?.GetItemViewType(GetItem(position)) ?? 0;
        }

        public override AndroidRecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            var holder = new MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext)
            {
                Id = viewType
            };
            holder.Click += (sender, args) => ExecuteCommandOnItem(ItemClick, holder.DataContext);
            holder.LongClick += (sender, args) => ExecuteCommandOnItem(ItemLongClick, holder.DataContext);
            return holder;
        }

        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            var layoutId = ItemTemplateSelector?.GetItemLayoutId(viewType) ?? 0;
            if (layoutId == 0)
            {
                throw new InvalidOperationException($"{GetType().Name} has no item template (MvxItemTemplate or a template selector)");
            }

            return bindingContext.BindingInflate(layoutId, parent, false);
        }

        public override void OnBindViewHolder(AndroidRecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);
            if (holder is IMvxRecyclerViewHolder mvxHolder)
            {
                mvxHolder.DataContext = item;
            }

            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, item, holder));
        }

        protected virtual void OnMvxViewHolderBound(MvxViewHolderBoundEventArgs args)
        {
            MvxViewHolderBound?.Invoke(args);
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            (holder as IMvxRecyclerViewHolder)?.OnAttachedToWindow();
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            (holder as IMvxRecyclerViewHolder)?.OnDetachedFromWindow();
            base.OnViewDetachedFromWindow(holder);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            (holder as IMvxRecyclerViewHolder)?.OnViewRecycled();
            base.OnViewRecycled(holder);
        }

        protected virtual void ExecuteCommandOnItem(ICommand command, object item)
        {
            if (command != null && item != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MvxMainThreadRunner.Run(() => NotifyDataSetChanged(e));
        }

        /// <summary>
        /// Tells the recycler what changed in ItemsSource.
        /// </summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    NotifyItemRangeInserted(GetViewPosition(e.NewStartingIndex), e.NewItems?.Count ?? 1);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    NotifyItemRangeRemoved(GetViewPosition(e.OldStartingIndex), e.OldItems?.Count ?? 1);
                    break;
                case NotifyCollectionChangedAction.Move:
                    NotifyItemMoved(GetViewPosition(e.OldStartingIndex), GetViewPosition(e.NewStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Replace:
                    NotifyItemRangeChanged(GetViewPosition(e.NewStartingIndex), e.NewItems?.Count ?? 1);
                    break;
                default:
                    NotifyDataSetChanged();
                    break;
            }
        }
    }

    /// <summary>
    /// The support library's name of MvxRecyclerView: a layout element of this type is found as
    /// either name.
    /// </summary>
    public class MvxRecyclerView : MvvmCross.DroidX.RecyclerView.MvxRecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter)
            : base(context, attrs, defStyle, adapter)
        {
        }

        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }

        IMvxSupportTemplateSelector ItemTemplateSelector { get; set; }

        ICommand ItemClick { get; set; }

        ICommand ItemLongClick { get; set; }

        object GetItem(int viewPosition);
    }

    public interface IMvxRecyclerViewHolder : MvvmCross.Droid.Support.V7.RecyclerView.IMvxRecyclerViewHolder
    {
    }

    /// <summary>
    /// Deriving the AndroidX adapter from the support library's adapter happens only in this stub:
    /// in MvvmCross the AndroidX and support library packages each define their own adapter, and
    /// neither derives from the other.
    /// </summary>
    public class MvxRecyclerAdapter : MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerAdapter
    {
        public MvxRecyclerAdapter()
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
        }

        protected MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// A recycler view whose items come from ItemsSource through an MvxRecyclerAdapter; the layout
    /// names the item template (local:MvxItemTemplate="@layout/item") or a template selector
    /// (local:MvxTemplateSelector="Namespace.Type, Assembly").
    /// </summary>
    public class MvxRecyclerView : AndroidRecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0, new MvvmCross.DroidX.RecyclerView.MvxRecyclerAdapter(MvxAndroidBindingContextHelpers.Current() ?? DefaultBindingContext(context)))
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs, defStyle, new MvvmCross.DroidX.RecyclerView.MvxRecyclerAdapter(MvxAndroidBindingContextHelpers.Current() ?? DefaultBindingContext(context)))
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter)
            : base(context, attrs, defStyle)
        {
            if (GetLayoutManager() == null)
            {
                SetLayoutManager(new LinearLayoutManager(context));
            }

            if (adapter == null)
            {
                return;
            }

            adapter.ItemTemplateSelector = TemplateSelectorFrom(attrs);
            Adapter = adapter;
        }

        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public IMvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as IMvxRecyclerAdapter;
            set => SetAdapter(value as AndroidRecyclerView.Adapter);
        }

        /// <summary>
        /// A new Mvx adapter takes the items, commands and template of the one it replaces when it
        /// has none of its own.
        /// </summary>
        public override void SetAdapter(AndroidRecyclerView.Adapter adapter)
        {
            if (GetAdapter() is IMvxRecyclerAdapter existing && adapter is IMvxRecyclerAdapter replacement && !ReferenceEquals(existing, replacement))
            {
                replacement.ItemTemplateSelector ??= existing.ItemTemplateSelector;
                replacement.ItemClick ??= existing.ItemClick;
                replacement.ItemLongClick ??= existing.ItemLongClick;
                if (replacement.ItemsSource == null && existing.ItemsSource != null)
                {
                    var items = existing.ItemsSource;
                    existing.ItemsSource = null;
                    replacement.ItemsSource = items;
                }
            }

            base.SetAdapter(adapter);
        }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemsSource = value;
                }
            }
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateSelector?.ItemTemplateId ?? 0;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(value);
                }
            }
        }

        public IMvxSupportTemplateSelector ItemTemplateSelector
        {
            get => Adapter?.ItemTemplateSelector;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemTemplateSelector = value;
                }
            }
        }

        public ICommand ItemClick
        {
            get => Adapter?.ItemClick;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemClick = value;
                }
            }
        }

        public ICommand ItemLongClick
        {
            get => Adapter?.ItemLongClick;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemLongClick = value;
                }
            }
        }

        internal static IMvxAndroidBindingContext DefaultBindingContext(Context context)
        {
            return new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
        }

        internal static IMvxSupportTemplateSelector TemplateSelectorFrom(IAttributeSet attrs)
        {
            var selectorName = attrs?.GetAttributeValue(null, "MvxTemplateSelector");
            if (!string.IsNullOrWhiteSpace(selectorName))
            {
                var type = MvxTypeNames.Find(selectorName) ?? throw new InvalidOperationException("No template selector type " + selectorName);
                return (IMvxSupportTemplateSelector)Activator.CreateInstance(type);
            }

            var templateId = attrs?.GetAttributeResourceValue(null, "MvxItemTemplate", 0) ?? 0;
            return templateId == 0 ? null : new MvxDefaultTemplateSelector(templateId);
        }
    }

    /// <summary>
    /// An item view with its own binding context; the data context is the item. Taps on the item
    /// view raise Click and LongClick.
    /// </summary>
    public class MvxRecyclerViewHolder : AndroidRecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView)
        {
            BindingContext = context;
            itemView.Click += OnItemViewClick;
            itemView.LongClick += OnItemViewLongClick;
            itemView.ViewDetachedFromWindow += OnItemViewDetached;
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext?.DataContext;
            set
            {
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }
            }
        }

        public int Id { get; set; } = -1;

        public event EventHandler<EventArgs> Click;

        public event EventHandler<EventArgs> LongClick;

        public virtual void OnAttachedToWindow()
        {
        }

        /// <summary>
        /// This is empty in this stub, and so is OnAttachedToWindow, unlike MvvmCross, whose holder
        /// keeps its data context aside and clears it when detached, then puts it back when
        /// attached again. Here only OnViewRecycled and the item view's detach handler clear the
        /// data context, and nothing restores it on reattach.
        /// </summary>
        public virtual void OnDetachedFromWindow()
        {
        }

        public virtual void OnViewRecycled()
        {
            DataContext = null;
        }

        private void OnItemViewClick(object sender, EventArgs args)
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        private void OnItemViewLongClick(object sender, View.LongClickEventArgs args)
        {
            LongClick?.Invoke(this, EventArgs.Empty);
            args.Handled = LongClick != null;
        }

        /// <summary>
        /// The recycler drops item views when it rebuilds its items, so the bindings let go of
        /// the item.
        /// </summary>
        private void OnItemViewDetached(object sender, EventArgs args)
        {
            DataContext = null;
        }
    }
}

namespace MvvmCross.Binding
{
    internal static class MvxTypeNames
    {
        /// <summary>
        /// A type by "Namespace.Type" or "Namespace.Type, Assembly", among the loaded assemblies.
        /// </summary>
        public static Type Find(string name)
        {
            var typeName = name.Split(',')[0].Trim();
            var found = Type.GetType(name.Trim(), false);
            if (found != null)
            {
                return found;
            }

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(assembly => !assembly.IsDynamic))
            {
                found = assembly.GetType(typeName, false, true);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}

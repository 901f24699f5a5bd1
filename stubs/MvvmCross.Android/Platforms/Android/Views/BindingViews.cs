// Stand-in for MvvmCross's Android binding views (MvxAdapter, MvxListView, MvxSpinner,
// MvxLinearLayout, MvxFrameControl): views whose items (or content) come from a template layout
// named by local:MvxItemTemplate (local:MvxTemplate for MvxFrameControl), inflated with its
// MvxBind bindings and bound with the item as data context.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// The list adapter of the Mvx list views: one bound item view per item of ItemsSource.
    /// </summary>
    public class MvxAdapter : BaseAdapter
    {
        /// <summary>
        /// Each view here reads a template resource id from its XML attributes and inflates that
        /// layout through a new binding context whose data context is the item, or its own
        /// DataContext for the frame control. A source that raises CollectionChanged makes its view
        /// refresh on the main thread.
        /// </summary>
        private readonly Context _context;
        private readonly IMvxAndroidBindingContext _bindingContext;
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context)
            : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            _context = context;
            _bindingContext = bindingContext;
        }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (_itemsSource is INotifyCollectionChanged oldObservable)
                {
                    oldObservable.CollectionChanged -= OnCollectionChanged;
                }

                _itemsSource = value;
                if (value is INotifyCollectionChanged newObservable)
                {
                    newObservable.CollectionChanged += OnCollectionChanged;
                }

                NotifyDataSetChanged();
            }
        }

        public override int Count => _itemsSource.Count();

        public object GetRawItem(int position)
        {
            return position >= 0 && position < Count ? _itemsSource.ElementAt(position) : null;
        }

        public int GetPosition(object item)
        {
            return _itemsSource.GetPosition(item);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            var item = GetRawItem(position);
            return item as Java.Lang.Object ?? (item == null ? null : new Java.Lang.String(item.ToString()));
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// convertView is ignored, so every call inflates and binds a new item view. MvvmCross's
        /// MvxAdapter reuses a convertView that was built from the same template and only rebinds
        /// it.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetBoundView(position, ItemTemplateId, parent);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetBoundView(position, DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId, parent);
        }

        protected virtual View GetBoundView(int position, int templateId, ViewGroup parent)
        {
            var item = GetRawItem(position);
            if (templateId == 0)
            {
                return new TextView(_context) { Text = item?.ToString() };
            }

            var itemContext = new MvxAndroidBindingContext(_context, _bindingContext?.LayoutInflaterHolder, item);
            var view = itemContext.BindingInflate(templateId, parent, false);
            return view;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MvxMainThreadRunner.Run(NotifyDataSetChanged);
        }

        internal static int TemplateId(IAttributeSet attrs, string name)
        {
            return attrs?.GetAttributeResourceValue(null, name, 0) ?? 0;
        }

        internal static IMvxAndroidBindingContext CurrentContext(Context context)
        {
            return MvxAndroidBindingContextHelpers.Current() ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
        }
    }

    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxAdapter(context, MvxAdapter.CurrentContext(context)))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, MvxAdapter adapter)
            : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAdapter.TemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
            base.ItemClick += OnItemClick;
            base.ItemLongClick += OnItemLongClick;
        }

        public new MvxAdapter Adapter
        {
            get => base.Adapter as MvxAdapter;
            set => base.Adapter = value;
        }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set => Adapter.ItemTemplateId = value;
        }

        public new ICommand ItemClick { get; set; }

        public new ICommand ItemLongClick { get; set; }

        private void OnItemClick(object sender, ItemClickEventArgs args)
        {
            Run(ItemClick, Adapter?.GetRawItem(args.Position));
        }

        private void OnItemLongClick(object sender, ItemLongClickEventArgs args)
        {
            Run(ItemLongClick, Adapter?.GetRawItem(args.Position));
        }

        internal static void Run(ICommand command, object item)
        {
            if (command != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }
    }

    /// <summary>
    /// A spinner over ItemsSource; SelectedItem is two-way (SelectedItemChanged reports a pick)
    /// and HandleItemSelected runs with the picked item.
    /// </summary>
    public class MvxSpinner : Spinner
    {
        private object _selectedItem;

        public MvxSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Adapter = new MvxAdapter(context, MvxAdapter.CurrentContext(context))
            {
                ItemTemplateId = MvxAdapter.TemplateId(attrs, "MvxItemTemplate"),
                DropDownItemTemplateId = MvxAdapter.TemplateId(attrs, "MvxDropDownItemTemplate")
            };
            ItemSelected += OnItemSelected;
        }

        public new MvxAdapter Adapter
        {
            get => base.Adapter as MvxAdapter;
            set => base.Adapter = value;
        }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                Adapter.ItemsSource = value;
                SelectedItem = _selectedItem;
            }
        }

        public ICommand HandleItemSelected { get; set; }

        public event EventHandler SelectedItemChanged;

        public new object SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                var position = Adapter?.GetPosition(value) ?? -1;
                if (position >= 0 && position != SelectedItemPosition)
                {
                    SelectedItemPosition = position;
                }
            }
        }

        private void OnItemSelected(object sender, ItemSelectedEventArgs args)
        {
            var item = Adapter?.GetRawItem(args.Position);
            if (Equals(item, _selectedItem))
            {
                return;
            }

            _selectedItem = item;
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            MvxListView.Run(HandleItemSelected, item);
        }
    }

    /// <summary>
    /// A linear layout with a bound child view per item of ItemsSource; a tap on a child runs
    /// ItemClick with its item.
    /// </summary>
    public class MvxLinearLayout : LinearLayout
    {
        private readonly IMvxAndroidBindingContext _bindingContext;
        private IEnumerable _itemsSource;

        public MvxLinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _bindingContext = MvxAdapter.CurrentContext(context);
            ItemTemplateId = MvxAdapter.TemplateId(attrs, "MvxItemTemplate");
        }

        public int ItemTemplateId { get; set; }

        public ICommand ItemClick { get; set; }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (_itemsSource is INotifyCollectionChanged oldObservable)
                {
                    oldObservable.CollectionChanged -= OnCollectionChanged;
                }

                _itemsSource = value;
                if (value is INotifyCollectionChanged newObservable)
                {
                    newObservable.CollectionChanged += OnCollectionChanged;
                }

                Rebuild();
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MvxMainThreadRunner.Run(Rebuild);
        }

        /// <summary>
        /// Any change to the source, however small, removes and re-inflates every child.
        /// MvvmCross's MvxLinearLayout applies adds, removes, moves and replaces to the matching
        /// children only.
        /// </summary>
        private void Rebuild()
        {
            RemoveAllViews();
            if (_itemsSource == null || ItemTemplateId == 0)
            {
                return;
            }

            foreach (var item in _itemsSource.Cast<object>().ToList())
            {
                var itemContext = new MvxAndroidBindingContext(Context, _bindingContext?.LayoutInflaterHolder, item);
                var child = itemContext.BindingInflate(ItemTemplateId, this, false);
                child.Click += (sender, args) => MvxListView.Run(ItemClick, item);
                AddView(child);
            }
        }
    }

    /// <summary>
    /// A frame whose content is its template (local:MvxTemplate) bound to its DataContext.
    /// </summary>
    public class MvxFrameControl : FrameLayout, IMvxBindingContextOwner
    {
        private readonly int _templateId;
        private bool _inflated;

        public MvxFrameControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _templateId = MvxAdapter.TemplateId(attrs, "MvxTemplate");
            var parentContext = MvxAndroidBindingContextHelpers.Current();
            BindingContext = new MvxAndroidBindingContext(context, parentContext?.LayoutInflaterHolder ?? context as IMvxLayoutInflaterHolder);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set
            {
                if (!_inflated && _templateId != 0)
                {
                    _inflated = true;
                    ((IMvxAndroidBindingContext)BindingContext).BindingInflate(_templateId, this, true);
                }

                BindingContext.DataContext = value;
            }
        }
    }
}

// Stand-in for MvvmCross.AdvancedRecyclerView (MvxAdvancedExpandableRecyclerView,
// MvxExpandableItemAdapter, its group expand controller and item manager, MvxGroupedData,
// MvxBindableGroupedData (in the Extensions namespace, where the app finds it),
// IMvxGroupedDataConverter and the bound-item event arguments): a recycler view of groups, each
// shown as a group row followed, while it is expanded, by a row per child. ItemsSource holds the
// groups; each becomes an MvxBindableGroupedData (its key and children) through the layout's
// local:MvxGroupedDataConverter (a type name), or by local:MvxGroupKeyPath and
// local:MvxGroupItemsPath (property names; by default the key is the group itself and the
// children its first collection property). The rows use local:MvxGroupItemTemplate and
// local:MvxChildItemTemplate; a tap on a group row toggles it and runs GroupItemClick with the
// group's key, a tap on a child row runs ChildItemClick with the child.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.AdvancedRecyclerView.Adapters.Expandable;
using MvvmCross.AdvancedRecyclerView.Data;
using MvvmCross.AdvancedRecyclerView.Data.EventArguments;
using MvvmCross.AdvancedRecyclerView.Extensions;
using MvvmCross.Binding;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace MvvmCross.AdvancedRecyclerView.Data
{
    public class MvxGroupedData
    {
        public MvxGroupedData(object key, IEnumerable groupItems)
        {
            Key = key;
            GroupItems = groupItems ?? Enumerable.Empty<object>();
        }

        public object Key { get; }

        public IEnumerable GroupItems { get; }
    }

    public interface IMvxGroupedDataConverter
    {
        MvxGroupedData ConvertToMvxGroupedData(object item);
    }

    /// <summary>
    /// A group's key and children read from named properties; an item that is already grouped
    /// data is taken as it is.
    /// </summary>
    public class MvxPropertyGroupedDataConverter : IMvxGroupedDataConverter
    {
        private readonly string _keyPath;
        private readonly string _itemsPath;

        public MvxPropertyGroupedDataConverter(string keyPath = null, string itemsPath = null)
        {
            _keyPath = keyPath;
            _itemsPath = itemsPath;
        }

        public MvxGroupedData ConvertToMvxGroupedData(object item)
        {
            if (item is MvxGroupedData grouped)
            {
                return grouped;
            }

            var key = string.IsNullOrEmpty(_keyPath) ? item : MvxPropertyLookup.Find(item.GetType(), _keyPath)?.GetValue(item);
            IEnumerable children;
            if (!string.IsNullOrEmpty(_itemsPath))
            {
                children = MvxPropertyLookup.Find(item.GetType(), _itemsPath)?.GetValue(item) as IEnumerable;
            }
            else if (item is IEnumerable enumerable && !(item is string))
            {
                children = enumerable;
            }
            else
            {
                children = item.GetType().GetProperties()
                               .Where(property => property.GetIndexParameters().Length == 0 && property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                               .Select(property => property.GetValue(item) as IEnumerable)
                               .FirstOrDefault(value => value != null);
            }

            return new MvxGroupedData(key, children);
        }
    }
}

namespace MvvmCross.AdvancedRecyclerView.Extensions
{
    using MvvmCross.AdvancedRecyclerView.Data;

    /// <summary>
    /// A group as its row binds to it: Key and GroupItems, and whether it is expanded.
    /// </summary>
    public class MvxBindableGroupedData : MvxGroupedData, INotifyPropertyChanged
    {
        private bool _isExpanded;

        public MvxBindableGroupedData(object key, IEnumerable groupItems)
            : base(key, groupItems)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsExpanded
        {
            get => _isExpanded;
            internal set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpanded)));
            }
        }
    }
}

namespace MvvmCross.AdvancedRecyclerView.Data.EventArguments
{
    public class MvxExpandableItemBoundEventArgs : EventArgs
    {
        public MvxExpandableItemBoundEventArgs(int groupPosition, int childPosition, object dataContext, AndroidRecyclerView.ViewHolder viewHolder)
        {
            GroupPosition = groupPosition;
            ChildPosition = childPosition;
            DataContext = dataContext;
            ViewHolder = viewHolder;
        }

        public int GroupPosition { get; }

        /// <summary>
        /// The child's position in its group; -1 for a group row.
        /// </summary>
        public int ChildPosition { get; }

        public object DataContext { get; }

        public AndroidRecyclerView.ViewHolder ViewHolder { get; }
    }
}

namespace MvvmCross.AdvancedRecyclerView.Adapters.Expandable
{
    /// <summary>
    /// Which groups are expanded.
    /// </summary>
    public class MvxExpandableItemManager
    {
        private readonly MvxExpandableItemAdapter _adapter;
        private readonly HashSet<int> _expanded = new HashSet<int>();

        internal MvxExpandableItemManager(MvxExpandableItemAdapter adapter)
        {
            _adapter = adapter;
        }

        public bool IsGroupExpanded(int groupPosition)
        {
            return _expanded.Contains(groupPosition);
        }

        public bool ExpandGroup(int groupPosition)
        {
            var changed = groupPosition >= 0 && groupPosition < _adapter.GroupCount && _expanded.Add(groupPosition);
            if (changed)
            {
                _adapter.Refresh();
            }

            return changed;
        }

        public bool CollapseGroup(int groupPosition)
        {
            var changed = _expanded.Remove(groupPosition);
            if (changed)
            {
                _adapter.Refresh();
            }

            return changed;
        }

        public void ExpandAll()
        {
            for (var i = 0; i < _adapter.GroupCount; i++)
            {
                _expanded.Add(i);
            }

            _adapter.Refresh();
        }

        public void CollapseAll()
        {
            _expanded.Clear();
            _adapter.Refresh();
        }

        internal void Clear()
        {
            _expanded.Clear();
        }
    }

    public class MvxGroupExpandController
    {
        internal MvxGroupExpandController(MvxExpandableItemAdapter adapter)
        {
            ExpandableItemManager = new MvxExpandableItemManager(adapter);
        }

        public MvxExpandableItemManager ExpandableItemManager { get; }
    }

    public class MvxExpandableItemAdapter : AndroidRecyclerView.Adapter
    {
        private const int GroupViewType = 1;
        private const int ChildViewType = 2;

        private readonly List<MvxBindableGroupedData> _groups = new List<MvxBindableGroupedData>();
        private readonly List<(int Group, int Child, object DataContext)> _rows = new List<(int, int, object)>();
        private readonly List<Action> _unsubscribe = new List<Action>();
        private IEnumerable _itemsSource;

        public MvxExpandableItemAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
            GroupExpandController = new MvxGroupExpandController(this);
        }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public MvxGroupExpandController GroupExpandController { get; }

        public IMvxGroupedDataConverter GroupedDataConverter { get; set; } = new MvxPropertyGroupedDataConverter();

        public int GroupItemTemplateId { get; set; }

        public int ChildItemTemplateId { get; set; }

        public ICommand GroupItemClick { get; set; }

        public ICommand ChildItemClick { get; set; }

        public event Action<MvxExpandableItemBoundEventArgs> GroupItemBound;

        public event Action<MvxExpandableItemBoundEventArgs> ChildItemBound;

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                {
                    return;
                }

                _itemsSource = value;
                GroupExpandController.ExpandableItemManager.Clear();
                Reload();
            }
        }

        public int GroupCount => _groups.Count;

        public IReadOnlyList<MvxBindableGroupedData> Groups => _groups.ToList();

        public override int ItemCount => _rows.Count;

        public override int GetItemViewType(int position)
        {
            return _rows[position].Child < 0 ? GroupViewType : ChildViewType;
        }

        public override AndroidRecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            var layoutId = viewType == GroupViewType ? GroupItemTemplateId : ChildItemTemplateId;
            if (layoutId == 0)
            {
                throw new InvalidOperationException("The expandable recycler view has no " + (viewType == GroupViewType ? "MvxGroupItemTemplate" : "MvxChildItemTemplate"));
            }

            var holder = new MvxRecyclerViewHolder(itemBindingContext.BindingInflate(layoutId, parent, false), itemBindingContext) { Id = viewType };
            holder.Click += (sender, args) => OnRowClicked(holder);
            return holder;
        }

        public override void OnBindViewHolder(AndroidRecyclerView.ViewHolder holder, int position)
        {
            var row = _rows[position];
            var mvxHolder = (MvxRecyclerViewHolder)holder;
            mvxHolder.DataContext = row.DataContext;
            var args = new MvxExpandableItemBoundEventArgs(row.Group, row.Child, row.DataContext, holder);
            if (row.Child < 0)
            {
                GroupItemBound?.Invoke(args);
            }
            else
            {
                ChildItemBound?.Invoke(args);
            }
        }

        /// <summary>
        /// In this stub, each expand, collapse or reload rebuilds the whole row list and calls
        /// NotifyDataSetChanged, so the recycler redraws every row. The library's expandable item
        /// manager instead reports only the range of child rows it inserts or removes.
        /// </summary>
        internal void Refresh()
        {
            _rows.Clear();
            var manager = GroupExpandController.ExpandableItemManager;
            for (var group = 0; group < _groups.Count; group++)
            {
                _groups[group].IsExpanded = manager.IsGroupExpanded(group);
                _rows.Add((group, -1, _groups[group]));
                if (!manager.IsGroupExpanded(group))
                {
                    continue;
                }

                var child = 0;
                foreach (var item in _groups[group].GroupItems)
                {
                    _rows.Add((group, child++, item));
                }
            }

            NotifyDataSetChanged();
        }

        private void Reload()
        {
            foreach (var action in _unsubscribe)
            {
                action();
            }

            _unsubscribe.Clear();
            _groups.Clear();
            if (_itemsSource is INotifyCollectionChanged groupsObservable)
            {
                Subscribe(groupsObservable);
            }

            foreach (var item in _itemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                var grouped = GroupedDataConverter.ConvertToMvxGroupedData(item);
                _groups.Add(grouped as MvxBindableGroupedData ?? new MvxBindableGroupedData(grouped.Key, grouped.GroupItems));
                if (grouped.GroupItems is INotifyCollectionChanged childrenObservable)
                {
                    Subscribe(childrenObservable);
                }
            }

            Refresh();
        }

        private void Subscribe(INotifyCollectionChanged observable)
        {
            NotifyCollectionChangedEventHandler handler = (sender, args) => MvxMainThreadRunner.Run(Reload);
            observable.CollectionChanged += handler;
            _unsubscribe.Add(() => observable.CollectionChanged -= handler);
        }

        private void OnRowClicked(MvxRecyclerViewHolder holder)
        {
            var position = holder.AdapterPosition;
            if (position < 0 || position >= _rows.Count)
            {
                return;
            }

            var row = _rows[position];
            if (row.Child < 0)
            {
                var manager = GroupExpandController.ExpandableItemManager;
                if (manager.IsGroupExpanded(row.Group))
                {
                    manager.CollapseGroup(row.Group);
                }
                else
                {
                    manager.ExpandGroup(row.Group);
                }

                Run(GroupItemClick, _groups[row.Group].Key);
            }
            else
            {
                Run(ChildItemClick, row.DataContext);
            }
        }

        private static void Run(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}

namespace MvvmCross.AdvancedRecyclerView
{
    public class MvxAdvancedExpandableRecyclerView : AndroidRecyclerView
    {
        public MvxAdvancedExpandableRecyclerView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public MvxAdvancedExpandableRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            if (GetLayoutManager() == null)
            {
                SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(context));
            }

            var bindingContext = MvxAndroidBindingContextHelpers.Current() ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
            ExpandableItemAdapter = new MvxExpandableItemAdapter(bindingContext)
            {
                GroupItemTemplateId = attrs?.GetAttributeResourceValue(null, "MvxGroupItemTemplate", 0) ?? 0,
                ChildItemTemplateId = attrs?.GetAttributeResourceValue(null, "MvxChildItemTemplate", 0) ?? 0,
                GroupedDataConverter = ConverterFrom(attrs)
            };
            SetAdapter(ExpandableItemAdapter);
        }

        public MvxExpandableItemAdapter ExpandableItemAdapter { get; }

        /// <summary>
        /// The adapter the recycler shows (the expandable adapter).
        /// </summary>
        public AndroidRecyclerView.Adapter AdvancedRecyclerViewAdapter => GetAdapter();

        public IEnumerable ItemsSource
        {
            get => ExpandableItemAdapter.ItemsSource;
            set => ExpandableItemAdapter.ItemsSource = value;
        }

        public ICommand GroupItemClick
        {
            get => ExpandableItemAdapter.GroupItemClick;
            set => ExpandableItemAdapter.GroupItemClick = value;
        }

        public ICommand ChildItemClick
        {
            get => ExpandableItemAdapter.ChildItemClick;
            set => ExpandableItemAdapter.ChildItemClick = value;
        }

        private static IMvxGroupedDataConverter ConverterFrom(IAttributeSet attrs)
        {
            var converterName = attrs?.GetAttributeValue(null, "MvxGroupedDataConverter");
            if (!string.IsNullOrWhiteSpace(converterName))
            {
                var type = MvxTypeNames.Find(converterName) ?? throw new InvalidOperationException("No grouped data converter type " + converterName);
                return (IMvxGroupedDataConverter)Activator.CreateInstance(type);
            }

            return new MvxPropertyGroupedDataConverter(attrs?.GetAttributeValue(null, "MvxGroupKeyPath"), attrs?.GetAttributeValue(null, "MvxGroupItemsPath"));
        }
    }
}

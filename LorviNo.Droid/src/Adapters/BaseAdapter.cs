/*
 * Shared base for the app's MvvmCross recycler adapters. It builds each view holder with its own
 * binding context and wires row click and long click to the item commands. It calls an expanded
 * task command when its row is attached to the window. It also sends collection-change
 * notifications through a check that turns them into a full refresh once the items source is
 * empty. Subclasses supply the row view by overriding InflateViewForHolder, which
 * OnCreateViewHolder calls with the view type.
 */
using System.Collections.Specialized;
using Android.Views;
using Java.Lang;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace LorviNo.Droid.Adapters
{
    public class BaseAdapter : MvxRecyclerAdapter
    {
        protected BaseAdapter(IMvxAndroidBindingContext context) : base(context)
        {
        }
        
        public override void OnViewAttachedToWindow(Object holder)
        {
            base.OnViewAttachedToWindow(holder);

            // Null-conditional use means a holder of another type, or one with no data context,
            // does nothing here.
            var vh = holder as MvxRecyclerViewHolder;

            // Only a TaskCommand with IsExpanded set gets OnCommandDisplayed; collapsed commands
            // and other items are left alone.
            if (vh?.DataContext is Core.Models.Tasks.Command.TaskCommand taskCommand && taskCommand.IsExpanded)
            {
                taskCommand.OnCommandDisplayed();
            }
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // A fresh binding context per holder, on the parent's context and sharing the
            // adapter's layout inflater holder, keeps each row's bindings apart.
            IMvxAndroidBindingContext bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // Id records the view type the holder was built for.
            var viewHolder = new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext) { Id = viewType };
            
            // Clicks run the item commands with the tapped row's item.
            viewHolder.Click += (s, args) => { ItemClick?.Execute(viewHolder.DataContext); };
            viewHolder.LongClick += (s, args) => { ItemLongClick?.Execute(viewHolder.DataContext); };

            return viewHolder;
        }
        
        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            // A true result means the helper already sent its own notification, so the base
            // handler must not run a second time.
            if (BugWithCallNotifyDataSetChangeOnNotEmptyRecycler(e))
            {
                return;
            }

            base.NotifyDataSetChanged(e);
        }

        private bool BugWithCallNotifyDataSetChangeOnNotEmptyRecycler(NotifyCollectionChangedEventArgs e)
        {
            // An empty source is the only trigger; any non-empty source falls through and returns
            // false.
            int itemsCount = ItemsSource.Count();

            if (itemsCount == 0 && e.Action == NotifyCollectionChangedAction.Remove)
            {
                // A Remove that left the list empty sends the granular removal first and then a
                // full refresh. For example, deleting the only item gives a count of 0, so both
                // calls run.
                base.NotifyDataSetChanged(e);
                base.NotifyDataSetChanged();
                return true;
            }

            if (itemsCount == 0 && e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A Reset on an empty source skips the argument-based notification and sends only
                // the full refresh.
                base.NotifyDataSetChanged();
                return true;
            }

            return false;
        }
    }
}

// Stand-in for MvvmCross's recycler item templates (IMvxTemplateSelector, MvxTemplateSelector,
// MvxDefaultTemplateSelector), under the support library's namespace and AndroidX's: a selector
// gives each item a view type and each view type its layout.
using System;

namespace MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector
    {
        /// <summary>
        /// The layout of items when the selector has one template.
        /// </summary>
        int ItemTemplateId { get; set; }

        int GetItemViewType(object forItemObject);

        int GetItemLayoutId(int fromViewType);
    }
}

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector : MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates.IMvxTemplateSelector
    {
    }

    /// <summary>
    /// A selector over items of one type: SelectItemViewType gives the view type of an item and
    /// GetItemLayoutId the layout of a view type.
    /// </summary>
    public abstract class MvxTemplateSelector<TItem> : IMvxTemplateSelector where TItem : class
    {
        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object forItemObject)
        {
            return SelectItemViewType(forItemObject as TItem);
        }

        public abstract int GetItemLayoutId(int fromViewType);

        protected abstract int SelectItemViewType(TItem forItemObject);
    }

    /// <summary>
    /// One layout for every item.
    /// </summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector()
        {
        }

        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            ItemTemplateId = itemTemplateId;
        }

        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object forItemObject)
        {
            return 0;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return ItemTemplateId;
        }
    }
}

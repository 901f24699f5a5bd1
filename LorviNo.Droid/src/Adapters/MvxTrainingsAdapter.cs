/*
 * Picks one of three training list layouts per row from the item's runtime type, with an empty
 * view for anything else.
 */
using Android.Views;

using MvvmCross.Platforms.Android.Binding.BindingContext;

using LorviNo.Core.Models.Trainings;

namespace LorviNo.Droid.Adapters
{
    public class MvxTrainingsAdapter : BaseAdapter
    {
        private const int FallbackLayoutId = Resource.Layout.view_empty;

        /// <summary>
        /// Byte-backed, so InflateViewForHolder casts viewType to byte first; the -1 from
        /// GetItemViewType becomes 255 under unchecked conversion and reaches the default branch.
        /// </summary>
        private enum TrainingsAdapterViewType : byte
        {
            TrainingsTitle = 0,
            TrainingsObject = 1,
            TrainingsHeader = 2
        }

        public MvxTrainingsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            var m = this.GetItem(position);

            switch (m)
            {
                case TrainingListTitle _:
                    return (int)TrainingsAdapterViewType.TrainingsTitle;
                case TrainingListObject _:
                    return (int)TrainingsAdapterViewType.TrainingsObject;
                case TrainingListHeader _:
                    return (int)TrainingsAdapterViewType.TrainingsHeader;
            }

            // Items of any other type, and null items, which match no type pattern, get -1.
            return -1;
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            switch ((TrainingsAdapterViewType)(byte)viewType)
            {
                case TrainingsAdapterViewType.TrainingsTitle:
                    return bindingContext.BindingInflate(Resource.Layout.item_trainings_title, parent, false);
                case TrainingsAdapterViewType.TrainingsHeader:
                    return bindingContext.BindingInflate(Resource.Layout.item_trainings_header, parent, false);
                case TrainingsAdapterViewType.TrainingsObject:
                    return bindingContext.BindingInflate(Resource.Layout.item_trainings_training, parent, false);
                default:
                    // Every view type outside the three known values inflates the empty layout.
                    return bindingContext.BindingInflate(FallbackLayoutId, parent, false);
            }
        }
    }
}

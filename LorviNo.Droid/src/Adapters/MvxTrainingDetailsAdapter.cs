/*
 * Picks a layout for each training detail row in two steps. GetItemViewType turns the item's
 * concrete class into a small view-type number, and InflateViewForHolder turns that number into a
 * layout that is inflated through the binding context. An item of any other type, or a null item,
 * falls to an empty layout.
 */
using Android.Views;

using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using LorviNo.Core.Models.Trainings;

namespace LorviNo.Droid.Adapters
{
    /// <summary>
    /// Unlike the task adapter, view types here are small enum numbers rather than layout ids. This
    /// keeps the type test and the choice of layout in two separate places.
    /// </summary>
    public class MvxTrainingDetailsAdapter : BaseAdapter
    {
        /// <summary>
        /// Layout id used when the view type is unknown, including the -1 returned for unmatched
        /// items.
        /// </summary>
        private const int FallbackLayoutId = Resource.Layout.view_empty;

        /// <summary>
        /// Backed by byte because InflateViewForHolder casts the view type to byte first.
        /// GetItemViewType only ever returns 0 to 8 or -1, so a value used as a view type must stay
        /// within 0 to 255.
        /// </summary>
        private enum MvxTrainingDetailsAdapterViewType : byte
        {
            Header = 0,
            Title = 1,
            Text = 2,
            Photo = 3,
            Video = 4,
            SingleAnswer = 5,
            MultiAnswer = 6,
            TestFooter = 7,
            DetailsFooter = 8
        }

        public MvxTrainingDetailsAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// The numbers returned here must match the enum that InflateViewForHolder casts back, so
        /// both methods have to change together.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            // A null item matches none of the type patterns below, so it also gets -1 and the
            // fallback layout.
            var m = this.GetItem(position);

            // A training item that is a TaskCommandReadText or a TaskCommandWatchVideo gets the
            // same text or video row as the other training parts.
            switch (m)
            {
                // Each case tests against a concrete type, so an item whose type is not listed
                // falls through to -1.
                case TrainingPartHeader _:
                    return (int)MvxTrainingDetailsAdapterViewType.Header;
                case TrainingPartTitle _:
                    return (int)MvxTrainingDetailsAdapterViewType.Title;
                case TaskCommandReadText _:
                    return (int)MvxTrainingDetailsAdapterViewType.Text;
                case TrainingPartPhoto _:
                    return (int)MvxTrainingDetailsAdapterViewType.Photo;
                case TaskCommandWatchVideo _:
                    return (int)MvxTrainingDetailsAdapterViewType.Video;
                case TrainingPartSingleAnswer _:
                    return (int)MvxTrainingDetailsAdapterViewType.SingleAnswer;
                case TrainingPartMultiAnswer _:
                    return (int)MvxTrainingDetailsAdapterViewType.MultiAnswer;
                case TrainingContentFooter _:
                    return (int)MvxTrainingDetailsAdapterViewType.DetailsFooter;
                case TrainingTestFooter _:
                    return (int)MvxTrainingDetailsAdapterViewType.TestFooter;
            }

            return -1;
        }

        /// <summary>
        /// RecyclerView passes in the number that GetItemViewType returned, once for each new
        /// holder of that type. Passing false to BindingInflate leaves attaching the view to the
        /// RecyclerView, as a RecyclerView holder view requires.
        /// </summary>
        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // Casting to byte turns -1 into 255, which matches no member, so the default branch is
            // taken.
            switch ((MvxTrainingDetailsAdapterViewType)(byte)viewType)
            {
                case MvxTrainingDetailsAdapterViewType.Header:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_header, parent, false);
                case MvxTrainingDetailsAdapterViewType.Title:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_title, parent, false);
                case MvxTrainingDetailsAdapterViewType.Text:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_text, parent, false);
                case MvxTrainingDetailsAdapterViewType.Photo:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_photo, parent, false);
                case MvxTrainingDetailsAdapterViewType.Video:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_video, parent, false);
                case MvxTrainingDetailsAdapterViewType.SingleAnswer:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_single_answer, parent, false);
                case MvxTrainingDetailsAdapterViewType.MultiAnswer:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_multi_answer, parent, false);
                case MvxTrainingDetailsAdapterViewType.TestFooter:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_test_footer, parent, false);
                case MvxTrainingDetailsAdapterViewType.DetailsFooter:
                    return bindingContext.BindingInflate(Resource.Layout.item_detail_footer, parent, false);
                // Also reached for any byte value above 8, so an unknown item shows an empty row
                // instead of throwing.
                default:
                    return bindingContext.BindingInflate(FallbackLayoutId, parent, false);
            }
        }
    }
}

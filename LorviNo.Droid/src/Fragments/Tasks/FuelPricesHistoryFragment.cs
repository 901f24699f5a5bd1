/*
 * Shows fuel price history in an expandable recycler inside the main content container, using fade
 * in and out transitions. After the base class inflates the layout, the progress bar is tinted
 * with the accent colour. Each child row, as it is bound, gets a click listener on its root layout
 * that expands or collapses an inner recycler.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.AdvancedRecyclerView;
using MvvmCross.AdvancedRecyclerView.Adapters.Expandable;
using MvvmCross.AdvancedRecyclerView.Data.EventArguments;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Droid.Common.Views.Listeners;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Extensions.Views;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Tasks
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content)]
    public class FuelPricesHistoryFragment : BaseMvxFragment<FuelPricesHistoryViewModel, string>
    {
        private MvxRecyclerAdapter _adapter;
        
        [InjectView(Resource.Id.loading_tasks_progressBar)]
        private ProgressBar _progressBar;
        
        [InjectView(Resource.Id.recycler_view)]
        private MvxAdvancedExpandableRecyclerView _recyclerView;
        

        protected override int LayoutId => Resource.Layout.fuel_prices_history;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            
            _progressBar.SetupIndeterminate(new Android.Graphics.Color(ContextCompat.GetColor(Context,
                Resource.Color.accent_end_track_progress)));

            // The layout's recycler must supply an MvxExpandableItemAdapter; with any other
            // adapter the as-cast yields null and the subscription below throws.
            var adapter = _recyclerView.AdvancedRecyclerViewAdapter as MvxExpandableItemAdapter;
            
            adapter.ChildItemBound += e =>
            {
                // Views are looked up on every bind, so a recycled row receives a new listener,
                // and SetOnClickListener replaces the one it had before.
                var layout = e.ViewHolder.ItemView.FindViewById<RelativeLayout>(Resource.Id.layout_fuel_price_root);

                var innerRecycler = e.ViewHolder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.item_layout_recycler_view);

                layout.SetOnClickListener(new ActionBasedOnClickListener(() =>
                {
                    // Gone is treated as collapsed: a gone inner list is expanded, while a visible
                    // or invisible one is collapsed.
                    if (innerRecycler.Visibility == ViewStates.Gone)
                    {
                        innerRecycler.Expand();
                    }
                    else
                    {
                        innerRecycler.Collapse();
                    }
                }));
            };
        }
    }
}

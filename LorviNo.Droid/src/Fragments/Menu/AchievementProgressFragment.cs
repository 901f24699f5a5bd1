/*
 * Shows an achievement progress list inside the main view model's content frame, where tapping the
 * surrounding layout closes the screen. When the view is inflated, view fields are injected, then
 * a recycler adapter is created and attached. A helper that resizes the selected item is then
 * hooked to the recycler. Finally the adapter's items are bound to the view model's achievement
 * collection.
 */
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Common.Recycler.Helpers;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Menu
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    public class AchievementProgressFragment : BaseMvxFragment<AchivementProgressViewModel, AchivementProgressViewModel.AchievementProgressItemData>
    {
        [InjectView(Resource.Id.achievements_progress_fragment_selected_achievements_recycler)]
        private MvxRecyclerView _recyclerAchievements;
        [InjectView(Resource.Id.achievements_progress_fragment_achievements_relative)]
        private RelativeLayout _achievementsRelative;

        private MvxAchievementDetailsItemsAdapter _adapterCurrencies;
        private SelectedAchievementViewSizeChangeHelper _selectedHelper;

        protected override int LayoutId { get { return Resource.Layout.fragment_achievements_progress; } }

        protected override void OnCreateViewInflated (View inflatedView)
        {
            base.OnCreateViewInflated (inflatedView);

            // Fills the InjectView fields from the inflated layout, so it must run before either
            // field is used below.
            Cheeseknife.Inject (this, inflatedView);

            // The adapter shares this fragment's binding context, so its item layouts bind against
            // the same context.
            _adapterCurrencies = new MvxAchievementDetailsItemsAdapter ((IMvxAndroidBindingContext)BindingContext);
            _recyclerAchievements.SetAdapter (_adapterCurrencies);
            // The helper gets the view model as well as the context, and only starts reacting to
            // the list once it is attached to the recycler.
            _selectedHelper = new SelectedAchievementViewSizeChangeHelper(Context, ViewModel);
            _selectedHelper.AttachToRecyclerView (_recyclerAchievements);

            var bindingSet = this.CreateBindingSet<AchievementProgressFragment, AchivementProgressViewModel>();
            // Items come only from the binding, so the list stays empty until AchievementItems has
            // a value and updates when that binding fires.
            bindingSet.Bind(_adapterCurrencies).For(p => p.ItemsSource).To(vm => vm.AchievementItems);
            bindingSet.Apply();
    

            // A tap anywhere on the container, not just on a button, runs the view model's close
            // command.
            _achievementsRelative.Click += InflatedViewOnClick;
        }

        private void InflatedViewOnClick(object sender, EventArgs eventArgs)
        {
            ViewModel.CloseCommand.Execute();
        }
    }
}

/*
 * Lists notification settings groups in a recycler. It finds the recycler after inflation, creates
 * a notification settings adapter, binds the adapter's ItemsSource to the view model's
 * NotificationGroupsCollection and then attaches the adapter to the recycler.
 */
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Fragments.Wallet;

namespace LorviNo.Droid.Fragments.Settings
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, addToBackStack: true)]
    public class NotificationsSettingsFragment : BaseMvxFragment<NotificationsSettingsViewModel, string>
    {
        private MvxRecyclerView _informationRecyclerView;
        protected override int LayoutId => Resource.Layout.fragment_notifications_settings;

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            _informationRecyclerView = inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.listObserverRecyclerView);
            // The adapter takes the fragment's BindingContext, so each item can be bound against
            // the same data context.
            var adapter = new NotificationSettingsItemsAdapter(BindingContext);

            var set = this.CreateBindingSet<NotificationsSettingsFragment, NotificationsSettingsViewModel>();
            // While the binding is active, changes to NotificationGroupsCollection reach the list
            // through this binding.
            set.Bind(adapter).For(p => p.ItemsSource).To(vm => vm.NotificationGroupsCollection);
            set.Apply();

            _informationRecyclerView.SetAdapter(adapter);
        }
    }
}

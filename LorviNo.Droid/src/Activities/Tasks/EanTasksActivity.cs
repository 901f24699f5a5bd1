/*
 * Shows a portrait screen listing the EAN tasks of an EanTasksViewModel in a recycler view. The
 * adapter is created only after the base view setup, then bound to the view model's
 * EanTasksCollection. The view model is closed both from the back-press command and again when the
 * activity is destroyed.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Achivements;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Activities.Tasks
{
    [Activity(Label = "Dodatkowe dane", Theme = "@style/StartScreenTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EanTasksActivity : BaseApplicationMvxActivity<EanTasksViewModel, EanListItem>
    {
        [Com.Lilarcor.Cheeseknife.InjectView(Resource.Id.itemPickableTasksToListButton)]
        private MvxRecyclerView _recyclerEanTasks;

        private Adapters.EanParametersAdapter _taskInfoAdapter;

        public override int LayoutId => Resource.Layout.activity_ean_tasks;


        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // The adapter shares the activity's binding context, so item layouts it inflates bind
            // against the same context.
            _taskInfoAdapter = new Adapters.EanParametersAdapter((IMvxAndroidBindingContext)BindingContext);
            _recyclerEanTasks.SetAdapter(_taskInfoAdapter);

            var set = this.CreateBindingSet<EanTasksActivity, EanTasksViewModel>();

            // The adapter is bound to the collection rather than the recycler view itself, and
            // nothing takes effect until Apply runs.
            set.Bind(_taskInfoAdapter).For(p => p.ItemsSource).To(vm => vm.EanTasksCollection);

            set.Apply();
        }

        protected override IEnumerable<IBackPressedCommand> GetBackPressedCommands()
        {
            // This is the only back-press handler this activity supplies.
            yield return new EanTasksBackPressedCommand(this);
        }

        protected override void OnDestroy()
        {
            // Closing happens before base.OnDestroy, while the view model is still reachable
            // through the activity.
            ViewModel.Close();
            base.OnDestroy();
        }
    }
}

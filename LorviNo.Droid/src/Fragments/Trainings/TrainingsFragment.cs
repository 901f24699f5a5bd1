/*
 * Lists the trainings inside the main screen. After inflation, a trainings adapter is made on the
 * fragment's binding context and set on the recycler. Its items are then bound to the view model's
 * collection of recycler objects, so the list follows that collection.
 */
using Android.Views;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Trainings;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Trainings
{
    /// <summary>
    /// The list of trainings (titles, headers and trainings) inside the main screen.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class TrainingsFragment : BaseMvxFragment<TrainingsViewModel, string>
    {
        [InjectView(Resource.Id.trainings_recycler)]
        private MvxRecyclerView _recycler;

        private MvxTrainingsAdapter _adapter;

        protected override int LayoutId => Resource.Layout.fragment_trainings;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            _adapter = new MvxTrainingsAdapter((IMvxAndroidBindingContext)BindingContext);
            _recycler.SetAdapter(_adapter);

            // Nothing in the set binds until Apply. Apply pushes the view model's current
            // collection into the adapter's ItemsSource, and later changes to that collection then
            // reach the list.
            var set = this.CreateBindingSet<TrainingsFragment, TrainingsViewModel>();
            set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.RecyclerObjectsCollection);
            set.Apply();
        }
    }
}

using Android.Views;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Trainings;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.Trainings
{
    /// <summary>
    /// A training's parts (headers, texts, photos, videos, questions and the footer) inside the
    /// main screen, listed by MvxTrainingDetailsAdapter.
    /// </summary>
    public abstract class TrainingFragment<TViewModel> : BaseMvxFragment<TViewModel, TrainingData>
        where TViewModel : TrainingViewModel
    {
        [InjectView(Resource.Id.training_recycler)]
        private MvxRecyclerView _recycler;

        private MvxTrainingDetailsAdapter _adapter;

        protected override int LayoutId => Resource.Layout.fragment_training;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            _adapter = new MvxTrainingDetailsAdapter((IMvxAndroidBindingContext)BindingContext);
            _recycler.SetAdapter(_adapter);

            var set = this.CreateBindingSet<TrainingFragment<TViewModel>, TViewModel>();
            set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.TrainingPartsCollection);
            set.Apply();
        }
    }

    /// <summary>The training's content, ending with the way on to its test.</summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class TrainingContentFragment : TrainingFragment<TrainingContentViewModel>
    {
    }

    /// <summary>The training's test: its questions and the footer that sends the answers.</summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class TrainingTestFragment : TrainingFragment<TrainingTestViewModel>
    {
    }
}

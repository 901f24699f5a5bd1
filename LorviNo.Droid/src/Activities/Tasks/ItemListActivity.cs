/*
 * Lists the view model's TasksCollection in a recycler view through an MvvmCross adapter bound in
 * OnCreateView. The view model is closed when the activity is destroyed, and also through
 * ItemListBackPressedCommand on back press.
 */
namespace LorviNo.Droid.Activities.Tasks
{
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using Adapters;
	using Android.App;
	using Android.OS;
	using Base;
	using Com.Lilarcor.Cheeseknife;
	using Core.Models.Tasks;
	using Core.ViewModels.Achivements;
	using MvvmCross.Binding.BindingContext;
	using MvvmCross.DroidX.RecyclerView;

	[Activity(Theme = "@style/StartScreenTheme", Label = "Dodatkowe dane", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class ItemListActivity : BaseApplicationMvxActivity<ItemsListViewModel, ItemsListItem>
	{

		#region Fields

		[InjectView(Resource.Id.recyclerEanTasks)]
		private MvxRecyclerView _recyclerEanTasks;

		private MvxTaskInfoItemAdapter _taskInfoAdapter;

		#endregion

		#region Properties

		public override int LayoutId => Resource.Layout.ItemListView;

		#endregion

		#region Methods

		protected override void OnCreateView(Bundle bundle)
		{
			base.OnCreateView(bundle);

			_taskInfoAdapter = new MvxTaskInfoItemAdapter(BindingContext);
			_recyclerEanTasks.SetAdapter(_taskInfoAdapter);

			var set = this.CreateBindingSet<ItemListActivity, ItemsListViewModel>();
			// The adapter's ItemsSource follows the view model's TasksCollection property through
			// the binding set.
			set.Bind(_taskInfoAdapter)
				.For(p => p.ItemsSource)
				.To(vm => vm.TasksCollection);
			set.Apply();
		}

		protected override void OnDestroy()
		{
			// The view model is closed before the base teardown runs.
			ViewModel.Close();
			
			base.OnDestroy();
		}

		protected override IEnumerable<Activities.Base.IBackPressedCommand> GetBackPressedCommands()
		{
			// The only back-press command; it closes the view model and returns true.
			yield return new ItemListBackPressedCommand(this);
		}

		#endregion Methods
	}
}

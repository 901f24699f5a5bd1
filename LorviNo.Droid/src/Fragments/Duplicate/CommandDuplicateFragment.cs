/*
 * Shows a list of command duplicates in a recycler inside the main navigation content, added to
 * the back stack. After the base class inflates the layout, it builds an item adapter and attaches
 * it to the injected recycler with a fall-down layout animation. It then binds the adapter's
 * items, tap and long-press to the view model.
 */
using Android.Views;
using Android.Views.Animations;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Duplicate;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Views;

namespace LorviNo.Droid.Fragments.Duplicate
{
	[MvxFragmentPresentation(
		typeof(MainViewModel),
		Resource.Id.navigation_content,
		true)]
	public class CommandDuplicateFragment : BaseMvxFragment<CommandDuplicateViewModel, TaskCommandDuplicate>
	{
		[InjectView(Resource.Id.settings_recycler)]
		private LorviNoMvxRecyclerView _recycler;

		private MvxRecyclerAdapter _adapter;

		protected override int LayoutId => Resource.Layout.fragment_duplicates;

		protected override void OnCreateViewInflated(View inflatedView)
		{
			base.OnCreateViewInflated(inflatedView);

			// The adapter takes the recycler's StateChangedCommand so item state changes reach the
			// recycler; _recycler is read here, so it must already be injected by this point.
			_adapter = new MvxCommandDuplicateItemAdapter(BindingContext)
			{
				StateChangedCommand = _recycler.StateChangedCommand
			};

			_recycler.SetAdapter(_adapter);
			_recycler.LayoutAnimation = new LayoutAnimationController(AnimationUtils.LoadAnimation(Context, Resource.Animation.main_layout_anim_fall_down));

			var set = this.CreateBindingSet<CommandDuplicateFragment, CommandDuplicateViewModel>();

			set.Bind(_adapter)
				.For(p => p.ItemsSource)
				.To(vm => vm.DuplicateObjectsCollection);

			set.Bind(_adapter)
				.For(p => p.ItemClick)
				.To(vm => vm.DuplicateObjectSelectedCommand);

			set.Bind(_adapter)
				.For(p => p.ItemLongClick)
				.To(vm => vm.DuplicateObjectLongClickCommand);

			// None of the three bindings above takes effect until Apply runs.
			set.Apply();
		}
	}
}

/*
 * Base fragment for command-center screens: after the layout inflates, it attaches a
 * command-center adapter built on the fragment's binding context to the recycler. It then binds
 * the adapter's items and item clicks to the view model's collection and selection command.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.ViewModels.CommandCenter;
using LorviNo.Droid.Adapters;

namespace LorviNo.Droid.Fragments.CommandCenter
{
	public abstract class CommandCenterFragment<TCommandCenterViewModel> : BaseMvxFragment<TCommandCenterViewModel, string>
		where TCommandCenterViewModel : CommandCenterViewModel
	{
		MvxRecyclerView _recycler;
		MvxRecyclerAdapter _adapter;

		protected override int LayoutId => Resource.Layout.fragment_command_center;

		protected override void OnCreateViewInflated(View inflatedView)
		{
			base.OnCreateViewInflated(inflatedView);

			_recycler = inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.command_center_item_list);

			_adapter = new MvxCommandCenterAdapter((IMvxAndroidBindingContext) BindingContext, _recycler);
			// If the layout lacks this id, the adapter stays unattached, though the bindings below
			// still target it.
			_recycler?.SetAdapter(_adapter);

			var set = this.CreateBindingSet<CommandCenterFragment<TCommandCenterViewModel>, TCommandCenterViewModel>();
			set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.CommandCenterItemCollection);
			set.Bind(_adapter).For(p => p.ItemClick).To(vm => vm.CommandCenterItemSelected);
			set.Apply();
		}
	}
}

/*
 * Base for menu screens. After inflation it finds the recycler and avatar frame, gives the
 * recycler a menu item adapter and two decorations, and binds the adapter's items and clicks to
 * the view model's MenuItems and MenuItemSelectedCommand. Subclasses choose a view model derived
 * from MenuViewModel and can use Recycler and AvatarView only after OnCreateViewInflated has run.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Menu;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Adapters.Menu;
using LorviNo.Droid.Common.Recycler.Decorators;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Common.Views.Listeners;

namespace LorviNo.Droid.Fragments.Menu
{
    /// <summary>
    /// Abstract, so each concrete menu screen supplies its own view model type and any presentation
    /// attribute.
    /// </summary>
    public abstract class MenuFragment<TMenuViewModel> : BaseMvxFragment<TMenuViewModel, string> where TMenuViewModel:MenuViewModel  {
        private MvxRecyclerAdapter _adapter;
        private OverlapDecoration _overlapDecor;
        private FirstLastItemSpaceDecoration _spaceDecorator;
        protected FrameLayout AvatarView;
        
        protected MvxRecyclerView Recycler;

        protected override int LayoutId => Resource.Layout.fragment_menu_wallet;

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            Recycler = inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.recycler);
            AvatarView = inflatedView.FindViewById<FrameLayout>(Resource.Id.avatarView);

            _adapter = new MenuItemAdapter(BindingContext);
            // Puts 50 pixels above the first item only, since lastItem is false.
            _spaceDecorator = new FirstLastItemSpaceDecoration(50, (int)Orientation.Vertical, lastItem: false);
            _overlapDecor = new OverlapDecoration(-10);
            Recycler.SetAdapter(_adapter);
            // RecyclerView adds the offsets from all its decorations together, so the first item
            // gets both the overlap and the space offsets.
            Recycler.AddItemDecoration(_overlapDecor);
            Recycler.AddItemDecoration(_spaceDecorator);

            var set = this.CreateBindingSet<MenuFragment<TMenuViewModel>, TMenuViewModel>();
            
            // MenuItems supplies the rows, and a tap on a row passes to MenuItemSelectedCommand.
            set.Bind(_adapter)
                .For(b => b.ItemsSource)
                .To(vm => vm.MenuItems);
            
            set.Bind(_adapter)
                .For(b => b.ItemClick)
                .To(vm => vm.MenuItemSelectedCommand);
            
            set.Apply();
        }
       
    }
}

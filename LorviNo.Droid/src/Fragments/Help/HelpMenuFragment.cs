/*
 * Shows the help menu as a bound recycler list and slides the list out and back in when the view
 * model announces that categories or help items are about to be removed. Once the view is
 * inflated, the soft keyboard is set to pan mode, the adapter is installed, four animations are
 * loaded, the two before-remove events are subscribed, and items and item clicks are bound.
 * OnDestroyView unsubscribes those events. Back presses go to the view model, and a
 * keyboard-visibility observer is yielded ahead of the base observers.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.Views.Animations;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;
using Java.Interop;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Help;
using LorviNo.Core.ViewModels.Help;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Fragments.Wallet;
using LorviNo.Droid.Messenging.Observers.Help;

namespace LorviNo.Droid.Fragments.Help
{
    [MvxFadeInOutFragmentPresentation(typeof(MainViewModel), Resource.Id.base_fragment_container, true)]
    public class HelpMenuFragment : BaseMvxFragment<HelpMenuViewModel, string>
    {
        HelpMenuAdapter _adapter;

        /// <summary>
        /// These are loaded once per inflated view in SetupAnimations, and each removal event
        /// overwrites their Duration.
        /// </summary>
        Animation _enterFromLeft;
        Animation _enterFromRight;
        Animation _exitToLeft;
        Animation _exitToRight;

        /// <summary>
        /// OnCreateViewInflated uses this directly, so it must already be filled from the
        /// helpRecycler view by then.
        /// </summary>
        [InjectView(Resource.Id.helpRecycler)]
        public MvxRecyclerView HelpRecycler;

        protected override int LayoutId
        {
            get { return Resource.Layout.fragment_help_menu; }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            RemoveListeners();
        }

        /// <summary>
        /// Returns true whatever the view model does with the press.
        /// </summary>
        public override Task<bool> OnBackPressed()
        {
            ViewModel.CustomOnBackPressed();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Yields lazily: the help keyboard observer comes first, then every observer from the base
        /// class in its own order.
        /// </summary>
        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            yield return new HelpFragmentKeyboardVisibilityChangedObserver(this);
            foreach (var observer in base.GetMessageObservers())
            {
                yield return observer;
            }
        }

        protected override void OnCreateViewInflated(Android.Views.View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // With AdjustPan the window pans rather than resizes when the soft keyboard opens.
            Activity.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustPan);

            // The cast throws if BindingContext is not an Android binding context.
            _adapter = new HelpMenuAdapter((IMvxAndroidBindingContext)BindingContext);
            HelpRecycler.SetAdapter(_adapter);

            // The animations must exist before the listeners are attached, because both handlers
            // write to these fields.
            SetupAnimations();
            AddListeners();

            var set = this.CreateBindingSet<HelpMenuFragment, HelpMenuViewModel>();
            // Rows come from HelpListForBinding, and taps on a row run HelpMenuItemClickedCommand.
            set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.HelpListForBinding);
            set.Bind(HelpRecycler).For(p => p.ItemClick).To(vm => vm.HelpMenuItemClickedCommand);
            set.Apply();
        }

        #region animations

        private void AddListeners()
        {
            ViewModel.HelpItemsBeforeRemove += ViewModelOnHelpItemsBeforeRemove;
            ViewModel.CategoriesBeforeRemove += ViewModelOnCategoriesBeforeRemove;
        }

        /// <summary>
        /// Called from OnDestroyView, so the view model stops invoking these handlers once the view
        /// is gone.
        /// </summary>
        private void RemoveListeners()
        {
            ViewModel.HelpItemsBeforeRemove -= ViewModelOnHelpItemsBeforeRemove;
            ViewModel.CategoriesBeforeRemove -= ViewModelOnCategoriesBeforeRemove;
        }


        private void SetupAnimations()
        {
            _enterFromRight = AnimationUtils.LoadAnimation(Context, Resource.Animation.enter_from_right);
            _enterFromLeft = AnimationUtils.LoadAnimation(Context, Resource.Animation.enter_from_left);
            _exitToRight = AnimationUtils.LoadAnimation(Context, Resource.Animation.exit_to_right);
            _exitToLeft = AnimationUtils.LoadAnimation(Context, Resource.Animation.exit_to_left);

            // FillBefore applies an entry animation's first frame from the start. FillAfter holds
            // an exit animation's last frame until the entry animation replaces it.
            _enterFromRight.FillBefore = true;
            _enterFromLeft.FillBefore = true;
            _exitToRight.FillAfter = true;
            _exitToLeft.FillAfter = true;
        }

        /// <summary>
        /// When categories are removed, the list exits to the left and, after the duration plus 10
        /// ms, enters from the right. For example, a duration of 300 gives a 310 ms wait, so the
        /// exit has ended before the entry starts.
        /// </summary>
        private async void ViewModelOnCategoriesBeforeRemove(object sender, int duration)
        {
            _exitToLeft.Duration = duration;
            _enterFromRight.Duration = duration;
            HelpRecycler.StartAnimation(_exitToLeft);
            await Task.Delay(duration + 10);
            HelpRecycler.StartAnimation(_enterFromRight);
        }

        /// <summary>
        /// Help item removal runs the same sequence in the opposite direction: it exits to the
        /// right, then enters from the left.
        /// </summary>
        private async void ViewModelOnHelpItemsBeforeRemove(object sender, int duration)
        {
            _exitToRight.Duration = duration;
            _enterFromLeft.Duration = duration;
            HelpRecycler.StartAnimation(_exitToRight);
            await Task.Delay(duration + 10);
            HelpRecycler.StartAnimation(_enterFromLeft);
        }

        #endregion
    }
}

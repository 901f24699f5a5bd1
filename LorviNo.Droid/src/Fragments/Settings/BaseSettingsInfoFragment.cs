/*
 * Base for settings screens that show a list of settings items bound to the view model, with item
 * clicks sent to its selection command. It also listens for keyboard state messages. When the
 * keyboard opens over a focused text field, it scrolls the list so the field sits above the
 * keyboard and pulls the title up. When the keyboard closes, it puts the title back at the margin
 * saved after inflation.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using System;
using System.Threading.Tasks;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Settings;
using LorviNo.Droid.Common.Recycler.Decorators;
using LorviNo.Droid.Extensions.Views;
using LorviNo.Droid.Fragments.Menu;
using LorviNo.Droid.Messenging.Messages;

namespace LorviNo.Droid.Fragments.Settings
{
    public abstract class BaseSettingsInfoFragment<TViewModel> : BaseMvxFragment<TViewModel, string>
        where TViewModel : BaseSettingsInfoViewModel
    {
        private IMvxMainThreadAsyncDispatcher _dispatcher;
        private MvxRecyclerView _informationRecyclerView;
        private int _originalMargin;
        private View _title;
        protected override int LayoutId => Resource.Layout.fragment_editable_user_information_template;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Resolved here so the keyboard handler can later run its view changes on the main
            // thread.
            _dispatcher = Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>();
        }

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            _informationRecyclerView = inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.informationObserverRecyclerView);
            _title = inflatedView.FindViewById<View>(Resource.Id.titleTextView);

            var adapter = new BaseSettingsInfoItemsAdapter(BindingContext);
            _informationRecyclerView.SetAdapter(adapter);
            _informationRecyclerView.AddItemDecoration(new MarginDecoration(15));
            // The first and last items get extra space of 60 dp converted to pixels, for example
            // 120 px at density 2.0.
            _informationRecyclerView.AddItemDecoration(
                new FirstLastItemSpaceDecoration(
                    (int)(60 * Android.Content.Res.Resources.System.DisplayMetrics.Density)));

            var set = this.CreateBindingSet<BaseSettingsInfoFragment<TViewModel>, TViewModel>();
            set.Bind(adapter).For(p => p.ItemsSource).To(vm => vm.SettingsInformations);
            set.Bind(adapter).For(p => p.ItemClick).To(vm => vm.SettingsInformationSelected);
            set.Apply();

            // Saved after the views are found so that hiding the keyboard can restore this exact
            // margin.
            _originalMargin = _title.GetTopMargin();
        }

        /// <summary>
        /// Yields the base observers first, then adds the keyboard observer, so subclasses keep the
        /// inherited message handling.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            foreach (var observer in base.GetMessageObservers())
            {
                yield return observer;
            }

            yield return new InvokeActionMessageObserver<DroidKeyboardStateChanged>(
                async msg =>
                {
                    if (msg.Visible)
                    {
                        var currentFocus = Activity.CurrentFocus;
                        // Only a focused EditText is repositioned; any other focus, or none,
                        // leaves the layout as it is.
                        if (currentFocus is null || !(currentFocus is Android.Widget.EditText))
                        {
                            return;
                        }

                        var display = Activity.WindowManager.DefaultDisplay;
                        var size = new Android.Graphics.Point();

                        display.GetSize(size);
                        var screenheight = size.Y;

                        // Target screen Y for the field: screen height minus keyboard height minus
                        // 100 px, for example 2000 - 800 - 100 = 1100.
                        var offset = screenheight - msg.Height - 100;

                        var values = new int[2];
                        currentFocus.GetLocationOnScreen(values);
                        // A negative diff means the field lies below the target. For example, a
                        // field at Y 1300 gives -200, and the list then scrolls 200 px down.
                        var diff = offset - values[1];

                        var viewItem = _informationRecyclerView.FindContainingItemView(currentFocus.Parent as View);
                        var viewPosition = _informationRecyclerView.GetChildAdapterPosition(viewItem);

                        await _dispatcher.ExecuteOnMainThreadAsync(async () =>
                        {
                            // Waits 250 ms on the main thread before scrolling and moving the
                            // title.
                            await Task.Delay(250);

                            if (diff < 0)
                            {
                                _informationRecyclerView.SmoothScrollBy(0, -diff);
                            }

                            // Sets a negative top margin that pulls the title upward while the
                            // keyboard is shown.
                            _title.SetTopMargin(-150);
                        });
                    }
                    else
                    {
                        _title.SetTopMargin(_originalMargin);
                    }
                });
        }
    }
}

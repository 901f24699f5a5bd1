/*
 * Generic base for task info screens, showing the current task's command list in a recycler with a
 * custom item adapter, an overlap decoration and a progress bar tinted by task state. Inflation
 * waits for the view model, builds the adapter, binds ItemsSource and ItemClick to the view model,
 * and then subscribes to its expand, collapse and scroll-to-footer events, which OnDestroyView
 * removes again. Expanding an item, or requesting the footer, scrolls that item to the top with a
 * padding offset. Collapsing publishes soft-input and hide-command messages and clears focus.
 * Further message observers handle keyboard visibility, focus clearing and command list refreshes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Extensions;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Messenging.Observers.TaskInfo;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Droid.Adapters;
using LorviNo.Droid.Common.Recycler.Decorators;
using LorviNo.Droid.Converters.Tasks;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Messenging.Observers.Help;

namespace LorviNo.Droid.Fragments.Tasks
{
    public abstract class TaskInfoFragment<TTaskInfoViewModel, TTaskModelLight> :
        BaseMvxFragment<TTaskInfoViewModel, TTaskModelLight>
        where TTaskInfoViewModel : TaskInfoViewModel<TTaskModelLight>
        where TTaskModelLight : TaskModelLight
    {
        /// <summary>
        /// Top offset in dp for items scrolled into view; it is converted to pixels into
        /// _topRecyclerPadding on each inflation.
        /// </summary>
        private const int TopRecyclerPadding = 15;

        private MvxRecyclerAdapter _adapter;
        private ProgressBar _loadingProgressBar;
        private OverlapDecoration _overlapDecor;
        private MvxRecyclerView _recycler;
        private int _topRecyclerPadding;
        

        protected override int LayoutId => Resource.Layout.task_info;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            // Adds the date-picker request observer to the view model's own observer collection
            // once the base class has set up the view.
            ViewModel.MessageObservers.AddObservers(
                new TaskInfoDatePickerRequestedObserver(ViewModel)
            );
        }

        public override void OnDestroyView()
        {
            // Skips removal when no view model was ever set; otherwise it detaches the three
            // handlers added during inflation, so a view model that outlives this view stops
            // calling into it.
            if (ViewModel != null)
            {
                ViewModel.TaskItemExpandStart -= TaskItemExpandStart;
                ViewModel.TaskItemCollapseStart -= TaskItemCollapseStart;
                ViewModel.ScrollToFooterRequested -= ScrollToFooterRequested;
            }

            base.OnDestroyView();
        }

        protected override async void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            // The method is async void, so everything after this await may finish after the
            // override has already returned to its caller.
            await EnsureViewModelSet();

            _recycler = inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.taskInfoCommandsList);
 
            // The fragment's binding context is cast to IMvxAndroidBindingContext for the adapter,
            // and the cast throws if it is any other type.
            _adapter = new MvxTaskInfoItemAdapter((IMvxAndroidBindingContext) BindingContext);
  
            _overlapDecor = new OverlapDecoration(-15);

            _topRecyclerPadding = ConvertToPx(TopRecyclerPadding);

            // Without a current task, the progress bar is neither looked up nor tinted.
            if (ViewModel?.CurrentTask != null)
            {
                var colorConverter = new TaskStateToColorConverter();

                // The converter maps TaskState to a colour, and the result is cast directly to
                // Color.
                var color =
                    (Color)colorConverter.Convert(ViewModel.CurrentTask.TaskState, typeof(Color), null,
                        CultureInfo.InvariantCulture);

                _loadingProgressBar = inflatedView.FindViewById<ProgressBar>(Resource.Id.commands_loading_progressBar);

                _loadingProgressBar?.SetupIndeterminate(color);
            }

            if (_recycler == null)
            {
                _recycler = inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.taskInfoCommandsList);
            }
            
            _recycler.SetAdapter(_adapter);
            _recycler.AddItemDecoration(_overlapDecor);

            var set = this.CreateBindingSet<TaskInfoFragment<TTaskInfoViewModel, TTaskModelLight>, TTaskInfoViewModel>();
            // ItemsSource follows CommandsCollection, and tapping an item runs
            // InfoItemSelectedCommand.
            set.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.CommandsCollection);
            set.Bind(_adapter).For(p => p.ItemClick).To(vm => vm.InfoItemSelectedCommand);

            set.Apply();
            
            // Handlers are subscribed last, after the recycler and the pixel padding exist,
            // because the handlers use both.
            ViewModel.TaskItemExpandStart += TaskItemExpandStart;
            ViewModel.TaskItemCollapseStart += TaskItemCollapseStart;
            ViewModel.ScrollToFooterRequested += ScrollToFooterRequested;
        }

        /// <summary>
        /// Yields its three observers before the base class's observers, and the keyboard observer
        /// receives _recycler as it is when enumeration reaches this line.
        /// </summary>
        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            yield return new TaskInfoFragmentKeyboardVisibilityChangedObserver(Activity, _recycler);

            yield return
                new InvokeActionMessageObserver<ClearFocusOnCollapseMessage>(msg =>
                {
                    // Clears focus from whichever view holds it, then publishes
                    // ChangeSoftInputStateMessage with false.
                    if (Activity.CurrentFocus is { } focusView) focusView.ClearFocus();

                    ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
                });
            
            yield return
                new InvokeActionMessageObserver<RefreshCommandsListMessage>(msg =>
                {
                    try
                    {
                        // Rebinds every row, and any exception thrown while notifying is ignored.
                        _adapter?.NotifyDataSetChanged();
                    }
                    catch (Exception)
                    {
                    }
                });

            foreach (var observer in base.GetMessageObservers())
            {
                yield return observer;
            }
        }

        /// <summary>
        /// Scrolls the last command, at index Count - 1, into view offset by the padding; with 8
        /// commands that is index 7. The layout manager must be a LinearLayoutManager for the cast
        /// to succeed.
        /// </summary>
        private void ScrollToFooterRequested(object sender, EventArgs e)
        {
            ((LinearLayoutManager) _recycler.GetLayoutManager()).ScrollToPositionWithOffset(ViewModel.CommandsCollection.Count - 1, _topRecyclerPadding);
        }

        private static int ConvertToPx(int sizeDp)
        {
            var metrics = Application.Context.Resources.DisplayMetrics;

            // Scales dp by horizontal dpi over the 160-dpi baseline; for example, 15 dp at Xdpi
            // 320 gives 15 * 2 = 30 px, rounded to the nearest integer.
            return (int) Math.Round(sizeDp * (metrics.Xdpi / 160));
        }

        private void TaskItemCollapseStart(object sender, int i)
        {
            // On collapse it publishes the soft-input message with false and a HideCommandMessage,
            // then clears focus from every focusable view in the list.
            ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
            ServicesLocation.Messenger.Publish(new HideCommandMessage(this));

            var focusableViews = _recycler.GetFocusables(FocusSearchDirection.Forward);

            foreach (var f in focusableViews) f.ClearFocus();
        }

        /// <summary>
        /// Scrolls the expanding item at index so it lands _topRecyclerPadding pixels below the
        /// list's top edge.
        /// </summary>
        private void TaskItemExpandStart(object sender, int index)
        {
            ((LinearLayoutManager) _recycler.GetLayoutManager()).ScrollToPositionWithOffset(index, _topRecyclerPadding);
        }
    }
}

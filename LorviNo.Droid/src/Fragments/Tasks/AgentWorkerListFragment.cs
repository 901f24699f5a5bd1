/*
 * Lists an agent's tasks in an expandable recycler grouped by AgentTaskGroup, with pull-to-refresh
 * and a progress bar tinted with the accent colour. After inflation it hooks the expandable
 * adapter's group-bind event to colour the label part of a group's text. It also registers itself
 * as the swipe refresh listener and binds its DataLoadingInProgress property to the view model's
 * property of the same name. When the binding pushes false into that property, all groups are
 * collapsed and the first one is expanded.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.AdvancedRecyclerView;
using MvvmCross.AdvancedRecyclerView.Adapters.Expandable;
using MvvmCross.AdvancedRecyclerView.Data.EventArguments;
using MvvmCross.AdvancedRecyclerView.Extensions;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Extensions;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Droid.Common.Recycler.Decorators;
using LorviNo.Droid.Extensions;
using LorviNo.Droid.Fragments.Wallet;
using Com.Lilarcor.Cheeseknife;
using System;
using Android.Text;
using Android.Graphics;

namespace LorviNo.Droid.Fragments.Tasks
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    public class AgentWorkerListFragment : BaseMvxFragment<AgentWorkerListViewModel, string>,
        AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout.IOnRefreshListener
    {
        private MvxRecyclerAdapter _adapter;
        private OverlapDecoration _overlapDecor;

        /// <summary>
        /// Cheeseknife fills these fields from the inflated layout, using the resource id given in
        /// each attribute.
        /// </summary>
        [InjectView(Resource.Id.loading_tasks_progressBar)]
        private ProgressBar _progressBar;

        [InjectView(Resource.Id.recycler_view)]
        private MvxAdvancedExpandableRecyclerView _recycler;

        [InjectView(Resource.Id.swipeRefreshLayout)]
        private AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout _refresher;
        private int _elevation = 5;

        /// <summary>
        /// Serves as a binding target: the setter reacts to false by opening the first group,
        /// ignores true, and stores nothing.
        /// </summary>
        public bool DataLoadingInProgress
        {
            get => !ViewModel.DataLoadingInProgress;
            set
            {
                if (!value)
                {
                    OpenFirstGroup();
                }
            }
        }

        protected override int LayoutId => Resource.Layout.layout_main_tasks_agent_worker_list;

        /// <summary>
        /// Handles pull-to-refresh: it runs RefreshCommand with false, then clears the refresher's
        /// spinner as soon as Execute returns, without waiting for any loading the command starts.
        /// </summary>
        public void OnRefresh()
        {
            ViewModel.RefreshCommand.Execute(false);
            _refresher.Refreshing = false;
        }

        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);

            _progressBar.SetupIndeterminate(new Android.Graphics.Color(ContextCompat.GetColor(Context,
                Resource.Color.accent_end_track_progress)));

            _overlapDecor = new OverlapDecoration(-15);

            // Bind hooks are attached only when the recycler's adapter is an
            // MvxExpandableItemAdapter; with any other adapter the group text stays plain.
            if (_recycler.AdvancedRecyclerViewAdapter is MvxExpandableItemAdapter expandableAdapter)
            {
                expandableAdapter.ChildItemBound += e =>
                {
                    var textView = e.ViewHolder.ItemView.FindViewById<TextView>(Resource.Id.view_task_header_no_tasks);
                };

                expandableAdapter.GroupItemBound += e =>
                {
                    // A group row's data context must be grouped data whose Key is an
                    // AgentTaskGroup; any other row returns early.
                    var grouped = e.DataContext as MvxBindableGroupedData;

                    if (!(grouped?.Key is AgentTaskGroup taskGroup))
                    {
                        return;
                    }

                    // Only groups flagged ShowNoTasksAdds get their text recoloured.
                    if (taskGroup.ShowNoTasksAdds)
                    {
                        var textView = e.ViewHolder.ItemView.FindViewById<TextView>(Resource.Id.view_task_text);
                        if (textView is not null && textView.Text is not null)
                        {
                            var charIndex = textView.Text.IndexOf(':');
                            // Text with no colon, or with a colon at index 0, stays plain; for
                            // example, in "Tasks: none" the colon is at index 5, so characters 0
                            // to 5, colon included, are coloured.
                            if (charIndex > 0)
                            {
                                var sb = new SpannableString(textView.Text);
                                var foregroundColorSpan = new ForegroundColorSpan(Color.ParseColor("#f24b55"));
                                // The span ends at charIndex + 1 so the colon is inside the
                                // coloured range, and ExclusiveExclusive keeps text inserted at
                                // either edge outside the span.
                                sb.SetSpan(foregroundColorSpan, 0, charIndex + 1, SpanTypes.ExclusiveExclusive);

                                textView.TextFormatted = sb;       
                            }
                        }
                    }
                };
            }

            // If the layout has no swipeRefreshLayout, pull-to-refresh is simply not wired.
            _refresher?.SetOnRefreshListener(this);

            var set = this.CreateBindingSet<AgentWorkerListFragment, AgentWorkerListViewModel>();
            // Connects the view model's DataLoadingInProgress to this fragment's property, so its
            // changes reach the setter that opens the first group.
            set.Bind(this)
                .For(t => t.DataLoadingInProgress)
                .To(vm => vm.DataLoadingInProgress);

            set.Apply();
        }

        /// <summary>
        /// Adds no observers of its own and passes the base class's observers through unchanged.
        /// </summary>
        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            foreach (var observer in base.GetMessageObservers())
            {
                yield return observer;
            }
        }

        private void OpenFirstGroup()
        {
            // Does nothing on an empty list; otherwise it collapses every group first, so group 0
            // ends up as the only expanded one.
            if (ViewModel.ItemsSource.Any())
            {
                _recycler?.ExpandableItemAdapter.GroupExpandController.ExpandableItemManager.CollapseAll();
                _recycler?.ExpandableItemAdapter.GroupExpandController.ExpandableItemManager.ExpandGroup(0);
            }
        }
    }
}

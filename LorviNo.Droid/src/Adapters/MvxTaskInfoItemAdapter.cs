/*
 * Binds task command items into a RecyclerView in which each row's view type is itself the layout
 * resource id to inflate. GetItemViewType picks a collapsed layout for unexpanded expandable
 * commands and otherwise asks ICommandsLayoutFinder. OnBindViewHolder then wires extra behaviour
 * per command type: title clicks, counting scroll views, open-answer keyboard settings, nested
 * adapters for groups and summaries, a price list and an embedded video page. Most rows end with
 * an elevation that grows with position.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.Content.Res;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Models.Trainings;
using static LorviNo.Core.Services.ServicesLocation;
using LorviNo.Droid.Common;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Common.Views.Listeners;
using LorviNo.Droid.Common.WebView;

using static LorviNo.Networking.Models.Responses.Tasks.Command.ApiTaskCommandOpenAnswer;

namespace LorviNo.Droid.Adapters
{
    public class MvxTaskInfoItemAdapter : BaseAdapter
    {
        private const int BaseElevation = 16;
        private const int ExtraElevation = 3;

        /// <summary>
        /// Resolved from the MvvmCross IoC container when the adapter is constructed, so
        /// ICommandsLayoutFinder must be registered before any instance exists.
        /// </summary>
        private readonly ICommandsLayoutFinder commandsLayoutFinder = Mvx.IoCProvider.Resolve<ICommandsLayoutFinder>();

        /// <summary>
        /// A single instance is shared by every counting row this adapter binds.
        /// </summary>
        private readonly CountStepScrollViews countScrollViews = new CountStepScrollViews();

        public MvxTaskInfoItemAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// When true, every TaskCommand row returns from OnBindViewHolder early, exactly as group
        /// commands do.
        /// </summary>
        public bool AllItemsAsGroup { get; set; }

        public override int GetItemViewType(int position)
        {
            var item = (BaseTaskCommand)this.GetItem(position);
            if (item == null)
            {
                return -1;
            }

            if (item.IsExpandableCommand && !item.IsExpanded)
            {
                if (item.IsFirstCommandToExecuteByAgent)
                {
                    // Only the first command the agent must execute can get the rejected style,
                    // and only if an operator rejected it or it is marked for correction.
                    if (item.OperatorReject != null || item.IsCommandToCorrect)
                    {
                        return Resource.Layout.item_collapsed_rejected;
                    }
                }

                return Resource.Layout.item_collapsed_default;
            }

            // Using the per-type layout id as the view type means rows of different command types
            // are never recycled into each other.
            return this.commandsLayoutFinder.FindLayoutId(item);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            var itemToShow = this.GetItem(position);

            // Title clicks are wired only when the data context implements ITaskCollapser; the
            // lambda captures the item bound at this position.
            if (this.BindingContext.DataContext is ITaskCollapser collapser)
            {
                var titleView = holder.ItemView.FindViewById(Resource.Id.TaskInfoHeader_TaskTitlelayout);
                titleView?.SetOnClickListener(new ActionBasedOnClickListener(() => collapser.TitleClickedCommand.Execute(itemToShow)));
            }

            if (itemToShow is TaskCommandCount countCommand && countCommand.IsExpanded)
            {
                var scrollView = holder.ItemView.FindViewById<HorizontalScrollView>(Resource.Id.CountingCommand_horizontalScrollView);
                this.countScrollViews.Bind(countCommand, scrollView);
            }

            if (itemToShow is TaskCommandOpenAnswer openAnswerCommand && openAnswerCommand.IsExpanded)
            {
                var editText = holder.ItemView.FindViewById<LorviNoMultilineEditText>(Resource.Id.OpenAnswerCommand_openAnswerEditText);

                // The item came from ItemsSource, so Last() always finds at least this command;
                // only the final open answer gets the Done keyboard action.
                var lastOpenAnswerCommand = this.ItemsSource.OfType<TaskCommandOpenAnswer>().Last();
                if (lastOpenAnswerCommand != null && editText != null && lastOpenAnswerCommand == openAnswerCommand)
                {
                    editText.ImeOptions = ImeAction.Done;
                    editText.SetImeActionLabel("done", ImeAction.Done);
                }

                if (openAnswerCommand.BaseModel is TaskCommandOpenAnswerPresentationModel presentationModel
                    && presentationModel.ValidationType == OpenAnswerValidationType.AlphanumericUpperCase)
                {
                    // SetFilters replaces any filters already on the field with Android's all-caps
                    // filter.
                    editText?.SetFilters(new IInputFilter[] { new InputFilterAllCaps() });
                }
            }

            if (itemToShow is TaskCommandGroup groupCommand && groupCommand.IsExpanded)
            {
                var recyclerView = holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.TaskCommandGroup_groupRecyclerView);

                // The nested adapter shares this binding context and forwards clicks to the inner
                // list's ItemClick; a new one is created on every bind.
                var subAdapter = new MvxTaskInfoItemAdapter(this.BindingContext)
                {
                    ItemsSource = groupCommand.SubtasksCollection,
                    ItemClick = recyclerView?.ItemClick
                };

                recyclerView?.SetAdapter(subAdapter);
                groupCommand.CheckCompleteCommand.Execute(null);
            }

            // This return comes after the count, open answer and group setup above but before the
            // elevation and the remaining branches.
            if (itemToShow is TaskCommand command)
            {
                if (command.IsGroupCommand || this.AllItemsAsGroup)
                {
                    return;
                }
            }

            if (itemToShow is TaskCommandFooter)
            {
                // Footers and empty rows sit a quarter unit below the previous row: at position 2,
                // 16 + 3 * 1 - 0.25 = 18.75, just under the 19 of position 1.
                holder.ItemView.Elevation = BaseElevation + (ExtraElevation * (position - 1)) - 0.25f;
                return;
            }
            else if (itemToShow is TaskCommandEmpty)
            {
                holder.ItemView.Elevation = BaseElevation + (ExtraElevation * (position - 1)) - 0.25f;
                return;
            }
            else if (itemToShow is TaskCommandRtr rtr && rtr.IsExpanded)
            {
                var recyclerView = holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.TaskInfoPetrolPriceItem_RecyclerView);

                recyclerView?.SetAdapter(new PetrolPriceAdapter(this.BindingContext));
            }
            else if (itemToShow is TaskCommandWatchVideo videoCommand && videoCommand.IsExternal)
            {
                var webView = holder.ItemView.FindViewById<WebView>(Resource.Id.TaskInfoWatchVideoItem_Webview);

                if (webView != null)
                {
                    webView.ClearCache(true);
                    webView.ClearHistory();

                    webView.SetWebChromeClient(new LorviNoChromeClient(webView));
                    webView.Settings.JavaScriptEnabled = true;
                    webView.Settings.AllowFileAccess = true;
                    webView.Settings.SetAppCacheEnabled(true);
                    webView.Settings.LoadWithOverviewMode = true;
                    webView.Settings.UseWideViewPort = true;
                    webView.LoadUrl(videoCommand.VideoPath);
                }
            }
            else if (itemToShow is TaskCommandSummary summary && summary.IsExpanded)
            {
                // The nested list is filled only when the receiver of the message invokes the
                // callback, which then finds the group recycler view in this row and attaches a
                // sub-adapter over the summary's subtasks.
                Messenger.Publish(new RequestCurrentCommandsPathMessage(summary, () =>
                {
                    var recyclerView = holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.TaskCommandGroup_groupRecyclerView);;

                    var subAdapter = new MvxTaskInfoItemAdapter(this.BindingContext)
                    {
                        ItemsSource = summary.SubtasksCollection
                    };

                    recyclerView?.SetAdapter(subAdapter);
                }));
            }

            // Rows rise by 3 per position from a base of 16, so position 0 gets 16 and position 4
            // gets 28.
            holder.ItemView.Elevation = BaseElevation + (ExtraElevation * position);
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewId, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewId, parent, false);
        }
    }
}

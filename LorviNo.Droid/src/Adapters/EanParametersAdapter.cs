using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Extensions;
using LorviNo.Models.Commands;

namespace LorviNo.Droid.Adapters
{
    /// <summary>
    /// Chooses a layout for each EAN parameter or task command item and adds per-item wiring after
    /// MvvmCross binds it. The layout resource id doubles as the view type, so inflation uses it
    /// directly. The three edit-text fields hold whichever matching view was bound most recently.
    /// Together they chain the keyboard's Next action from the header, to the price or count field,
    /// to the open-answer field. Because of this, which view receives focus depends on the order in
    /// which rows were bound.
    /// </summary>
    public class EanParametersAdapter : BaseAdapter
    {
        private LorviNoMultilineEditText _openAnswerEditText;
        private NotSelectableEditText _priceEditText;
        private EditText _headerEditText;
        /// <summary>
        /// Kept for the adapter's lifetime and given every count item together with its horizontal
        /// scroll view as it is bound.
        /// </summary>
        private readonly CountStepScrollViews _countScrollViews = new CountStepScrollViews();

        public EanParametersAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        /// <summary>
        /// Returns a layout resource id, or -1 when the position has no item.
        /// EanAdditionalParameter items are matched on their Type first. A type outside the five
        /// listed cases falls through to the class-based switch below.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = GetItem(position);

            if (item == null)
            {
                return -1;
            }

            if (item is EanAdditionalParameter additionalParam)
            {
                switch (additionalParam.Type)
                {
                    case EanAdditionalParameterType.Count:
                        return Resource.Layout.item_ean_paramater_count;
                    case EanAdditionalParameterType.ShortText:
                        return Resource.Layout.item_ean_parameter_text;
                    case EanAdditionalParameterType.LongText:
                        return Resource.Layout.item_ean_parameter_open_answer;
                    case EanAdditionalParameterType.Checkbox:
                        // Checkbox parameters flagged as yes/no questions get a separate layout.
                        return additionalParam.IsYesNoQuestion ? Resource.Layout.item_yes_no_question : Resource.Layout.item_ean_parameter_checkbox;
                    case EanAdditionalParameterType.Photo:
                        return Resource.Layout.item_ean_parameter_photo;
                }
            }

            switch (item)
            {
                case TaskCommandPhoto _:
                    return Resource.Layout.item_ean_parameter_photo;

                case TaskCommandCheckbox _:
                    return Resource.Layout.item_ean_parameter_checkbox;

                case TaskCommandPrice _:
                    return Resource.Layout.item_ean_paramater_count;

                case TaskCommandQuantity _:
                    return Resource.Layout.item_ean_parameter_text;

                case TaskCommandOpenAnswer _:
                    return Resource.Layout.item_ean_parameter_open_answer;

                case TaskCommandEanHeader _:
                    return Resource.Layout.item_title_header;

                case TaskCommandEanFooter _:
                    return Resource.Layout.item_command_warnining;

                default:
                    // Any other item, including one that matches none of the cases above, uses the
                    // photo-and-remark layout.
                    return Resource.Layout.item_pickable_photo_and_remark;
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            // viewType is already a layout id from GetItemViewType, so no mapping is needed here.
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var item = GetItem(position);


            if (item is TaskCommandCount taskCommandCount)
            {
                var scrollView = holder.ItemView.FindViewById<HorizontalScrollView>(Resource.Id.itemTaskEanParameterCountHorzontalScrollView);

                _countScrollViews.Bind(taskCommandCount, scrollView);
            }


            // The header row's Next action moves focus to _priceEditText. The lambda reads that
            // field when the action fires, so it reaches the most recently bound price or count
            // field, or nothing if none has been bound.
            if (item is TaskCommandEanHeader)
            {
                _headerEditText = holder.ItemView.FindViewById<EditText>(Resource.Id.itemTaskEanParameterHeader);

                if (_headerEditText != null)
                {
                    _ = _headerEditText.ImeOptions = ImeAction.Next;

                    _headerEditText.EditorAction += (sender, args) =>
                    {
                        _ = _priceEditText?.RequestFocus();
                    };
                }
            }

            // Price, count and count or short-text parameters all look for the same nested
            // edit-text ids. Rows whose layout lacks them leave _priceEditText null.
            if (item is TaskCommandPrice || item is TaskCommandCount ||
                (item is EanAdditionalParameter eanAdditionalParam && (eanAdditionalParam.Type == EanAdditionalParameterType.Count || eanAdditionalParam.Type == EanAdditionalParameterType.ShortText)))
            {
                var watchableEditText = holder.ItemView.FindViewById<LorviNoWatchableEditText>(Resource.Id.itemTaskEanParameterCount);

                _priceEditText = watchableEditText?.FindViewById<NotSelectableEditText>(Resource.Id.itemTaskEanParameterCountEncryptedEditText);

                if (_priceEditText != null)
                {
                    _ = _priceEditText.ImeOptions = ImeAction.Next;
                    _priceEditText.EditorAction += (sender, args) =>
                    {
                        // Next on the price field moves on to the most recently bound open-answer
                        // field, if one exists.
                        _ = _openAnswerEditText?.RequestFocus();
                    };
                }
            }

            if (item is TaskCommandRtr command && command.IsExpanded)
            {
                var asigRecyclerView = holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.item_tasks_asig_recycler_view);
                // Each bind of an expanded RTR command attaches a new PetrolPriceAdapter.
                asigRecyclerView?.SetAdapter(new PetrolPriceAdapter(BindingContext));
            }

            if (item is TaskCommandOpenAnswer || (item is EanAdditionalParameter additionalParam && additionalParam.Type == EanAdditionalParameterType.LongText))
            {
                _openAnswerEditText = holder.ItemView.FindViewById<LorviNoMultilineEditText>(Resource.Id.itemTaskEanOpenAnswerEditText);

                // Finds the final open-answer item in the list. TaskCommandOpenAnswer items take
                // precedence, and long-text parameters are searched only when there are none.
                object lastAnswer = ItemsSource.OfType<TaskCommandOpenAnswer>().LastOrDefault() ??
                                 (object)ItemsSource.OfType<EanAdditionalParameter>().LastOrDefault(a => a.Type == EanAdditionalParameterType.LongText);

                // The comparison is by reference, so only the last open-answer row shows Done
                // instead of Next.
                if (lastAnswer != null && _openAnswerEditText != null && lastAnswer == item)
                {
                    _ = _openAnswerEditText.ImeOptions = ImeAction.Done;
                    _openAnswerEditText.SetImeActionLabel("done", ImeAction.Done);
                }
            }

            if (item is TaskCommandGroup groupCommand && groupCommand.IsExpanded)
            {
                var recyclerView = holder.ItemView.FindViewById<MvxRecyclerView>(Resource.Id.childPickableTasksRecyclerView);
                if (recyclerView != null)
                {
                    // A fresh adapter takes over the ItemsSource and ItemClick already set on the
                    // child recycler view.
                    var miniItemAdapter = new MvxTaskInfoItemAdapter(BindingContext) { ItemsSource = recyclerView?.ItemsSource, ItemClick = recyclerView?.ItemClick };
                    recyclerView?.SetAdapter(miniItemAdapter);
                }
            }

            if (item is TaskCommand taskCommand && taskCommand.IsExpanded)
            {
                var instruction = holder.ItemView.FindViewById<TextView>(Resource.Id.taskDetailInstruction);
                // The task description is rendered as HTML in the instruction view, which only
                // expanded commands fill.
                instruction?.SetText(Html.FromHtml(taskCommand.Description), TextView.BufferType.Normal);
            }
        }
    }
}

/*
 * This is the chat screen, hosted in the main view model's content frame. The fragment binds
 * ChatViewModel.ChatMessages to ChatMessagesAdapter, which turns each message into a row layout
 * and repositions the list after each collection change. ChatScrollListener, attached by the
 * adapter, publishes a load request when the list comes to rest at its top. The editor's send
 * action runs SendMessageCommand, and a back press first closes an open attachments panel.
 * OnResume relies on OnCreateViewInflated having already set up the recycler and adapter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Chat;
using LorviNo.Core.ViewModels.Main;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Views.Listeners;
using LorviNo.Core;
using LorviNo.Core.Configuration;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Messenging.Messages.Chat;
using LorviNo.Core.Models.Chat;
using LorviNo.Core.Services;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Common.Views.GuideView;
using LorviNo.Core.Resources;

namespace LorviNo.Droid.Fragments.Chat {
    /// <summary>
    /// The final true is the add-to-back-stack flag of MvvmCross's fragment presentation attribute.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.contentFrame, true)]
    public class ChatFragment : BaseMvxFragment<ChatViewModel, ChatId>, IBackPressedCommand {
        /// <summary>
        /// Created in OnCreateViewInflated; it gets its items from the binding set there, not by
        /// direct assignment.
        /// </summary>
        private ChatMessagesAdapter _adapter;
        /// <summary>
        /// These fields are set by Cheeseknife view injection from the resource id in each
        /// attribute.
        /// </summary>
        [InjectView(Resource.Id.AttachmentsLayout)] private LinearLayout _attachmentsLayout;
        [InjectView(Resource.Id.editTextMessage)] private EditText _editTextMessage;
        [InjectView(Resource.Id.messagesRecyclerView)] private MvxRecyclerView _recycler;
        protected override int LayoutId => Resource.Layout.fragment_chat;

        /// <summary>
        /// Returns true, marking the press as consumed, when all it does is hide the attachments
        /// panel; otherwise the base implementation decides.
        /// </summary>
        public override Task<bool> OnBackPressed() {
            if (ViewModel.AttachmentsVisible) {
                ViewModel.AttachmentsVisible = false;
                return Task.FromResult(true);
            }
            
            return base.OnBackPressed();
        }

        /// <summary>
        /// This is async void because it overrides a lifecycle callback, so the code after the
        /// await runs after OnResume has already returned.
        /// </summary>
        public override async void OnResume() {
            base.OnResume();
            // Jumps without animation to the newest message, the last index of the bound list; for
            // example, 12 messages gives position 11.
            _recycler.ScrollToPosition(_recycler.ItemsSource.Count() - 1);

            // The guide is skipped when the stored flag is already set or when this instance has
            // chat input disabled.
            if (LorviNoSettings.IsChatGuideInitialized || !InstanceConfig.Current.ChatInputEnabled) {
                return;
            }
            await Task.Delay(500);
            // Requests a guide that highlights the add_attachment view with an oval and three text
            // blocks; the second block uses white at alpha 180 of 255, and the third falls back to
            // an empty string when its resource is null.
            ServicesLocation.Messenger.Publish(GuideViewRequestMessage.CreateShowGuideViewRequestMessage(this, 
                Resource.Id.add_attachment, GuideView.HighlightShape.Oval, 
                textAttributes: new[] {
                    new GuideView.TextAttributes(UserInterface.GuideView_SystemMessages_Title, 30, Color.White, false),
                    new GuideView.TextAttributes(UserInterface.GuideView_SystemMessages_Description_1, 18, new Color(255, 255, 255, 180), false),
                    new GuideView.TextAttributes(UserInterface.GuideView_SystemMessages_Description_2 ?? "", 18, Color.White, true)
                }));
            // Saved after publishing, so later resumes stop at the early return above.
            LorviNoSettings.IsChatGuideInitialized = true;
        }

        /// <summary>
        /// The adapter must exist before the binding set targets it, so it is built first.
        /// </summary>
        protected override void OnCreateViewInflated(View inflatedView) {
            base.OnCreateViewInflated(inflatedView);
            // The adapter keeps this smooth scroller and reuses it for its scroll-to-top
            // animation.
            _adapter = new ChatMessagesAdapter(_recycler, BindingContext, new LinearSmoothScroller(Context));
            _recycler.SetAdapter(_adapter);

            var set = this.CreateBindingSet<ChatFragment, ChatViewModel>();

            // This binding is what gives the adapter the message list its layout and scroll logic
            // read.
            set.Bind(_adapter)
                .For(b => b.ItemsSource)
                .To(vm => vm.ChatMessages);

            // A tap on any message row runs HideKeyboardCommand rather than an item-specific
            // action.
            set.Bind(_adapter)
                .For(b => b.ItemClick)
                .To(vm => vm.HideKeyboardCommand);

            set.Apply();

            _editTextMessage.EditorAction += EditTextMessageOnEditorAction;
            _editTextMessage.FocusChange += EditTextMessageOnFocusChange;

            // Set through SetOnScrollListener, which is separate from the listener list the
            // adapter's AddOnScrollListener call uses, so both listeners receive scroll events.
            _recycler.SetOnScrollListener(new FFImageLoadingPauseRecyclerViewScrollingListener());
        }

        /// <summary>
        /// Uses the dark transparent rounded background while the field has focus and the default
        /// field background otherwise.
        /// </summary>
        private void EditTextMessageOnFocusChange(object sender, View.FocusChangeEventArgs focusChangeEventArgs) {
            _editTextMessage.SetBackgroundResource(focusChangeEventArgs.HasFocus ? Resource.Drawable.shape_round_rect_transparent_dark : Resource.Drawable.desc_field_bg);
        }


        /// <summary>
        /// Only the IME Send action is consumed: it sends, drops focus from the field and jumps to
        /// the newest row; other actions stay unhandled, so the system keeps its default handling.
        /// </summary>
        private void EditTextMessageOnEditorAction(object sender, TextView.EditorActionEventArgs editorActionEventArgs) {
            if (editorActionEventArgs.ActionId == ImeAction.Send) {
                ViewModel.SendMessageCommand.Execute();
                editorActionEventArgs.Handled = true;
                _editTextMessage.ClearFocus();
                _recycler.ScrollToPosition(_recycler.ItemsSource.Count() - 1);
            }
            else {
                editorActionEventArgs.Handled = false;
            }
        }
    }

    /// <summary>
    /// Publishes a load request when scrolling stops with a vertical offset of 10 or less; for
    /// example, 0 at the very top publishes and 11 does not. Other scroll states are ignored.
    /// </summary>
    public class ChatScrollListener : RecyclerView.OnScrollListener
    {
        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState) {
            switch (newState)
            {
                case RecyclerView.ScrollStateIdle:
                    if (recyclerView.ComputeVerticalScrollOffset() <= 10) {
                        ServicesLocation.Messenger.Publish(new LoadChatDataRequestedMessage(this));
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Row view types are layout resource ids: GetItemViewType maps each message to a ChatNodes
    /// value and then to a layout, and InflateViewForHolder inflates that id directly.
    /// </summary>
    public class ChatMessagesAdapter : Adapters.BaseAdapter
    {
        private readonly MvxRecyclerView _recycler;
        private readonly LinearSmoothScroller _smoothScroller;

        /// <summary>
        /// Row kinds that sit between a message's type and its layout.
        /// </summary>
        private enum ChatNodes {
            Title,
            Time,
            Operator,
            Agent,
            OperatorTyping,
            AgentTyping,
            SystemInfo,
            SystemPayPal,
            ImageOperator,
            ImageAgent
        }

        /// <summary>
        /// Each adapter instance registers its own ChatScrollListener on the recycler it receives.
        /// </summary>
        public ChatMessagesAdapter(MvxRecyclerView recycler, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext bindingContext, LinearSmoothScroller smoothScroller) : base(bindingContext)
        {
            _recycler = recycler;
            _smoothScroller = smoothScroller;
            _recycler.AddOnScrollListener(new ChatScrollListener());
            _recycler.VerticalScrollBarEnabled = true;
        }

        public override int GetItemViewType(int position) {
            var node = GetItemNode(position);
            return GetViewFromNode(position, node);
        }

        /// <summary>
        /// Runs the base update, then chooses how to scroll. There is no scroll for an empty list,
        /// a removal or a reset. A replacement may jump to the bottom under the rule below. Any
        /// other change either animates to the top or jumps to the newest row.
        /// </summary>
        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
           base.NotifyDataSetChanged(e);

           if (ItemCount == 0)
           {
               return;
           }

           if (e.Action == NotifyCollectionChangedAction.Remove)
           {
               return;
           }

            if (e.Action == NotifyCollectionChangedAction.Reset) {
                return;
            }


           if (e.Action == NotifyCollectionChangedAction.Replace)
           {
               // Null when the layout manager is not a LinearLayoutManager, and a null ends
               // handling here.
               var lastVisibleItem = (_recycler.GetLayoutManager() as LinearLayoutManager)?.FindLastVisibleItemPosition();
               // Proceeds only while the last three rows are in view; for example, with 10 items
               // the last visible position must be 7 or more.
               if (lastVisibleItem == null || lastVisibleItem < (ItemCount - 3))
               {
                   return;
               }
               // With fewer than three items this is negative, for example -1 for two items, and
               // handling stops before GetRange.
               var startIndex = ItemCount - 3;
               if (startIndex < 0)
               {
                   return;
               }
               // Takes the final three ChatMessage items, for example positions 7, 8 and 9 of 10.
               var lastTwoMessages = ItemsSource.OfType<Core.Models.Chat.ChatMessage>().ToList().GetRange(startIndex, 3);

               // A visible SystemInfo message among them triggers the jump to the bottom;
               // otherwise a replacement leaves the scroll position alone.
               var isTyping = lastTwoMessages.Any(c => c.Type == ChatMessageType.SystemInfo && c.IsVisible==true);


               if( isTyping ){
                   _recycler.ScrollToPosition(ItemCount - 1);   
               }
               
               return;
           }
				// Rows were added or moved: if the list sits at its top (offset 10 or less and
				// first visible row 0), it animates to row 0; otherwise it jumps to the last row.
				var scrollOffset = _recycler.ComputeVerticalScrollOffset();
				var firstItem = ((_recycler.GetLayoutManager() as LinearLayoutManager)?.FindFirstVisibleItemPosition());
           if (scrollOffset <= 10 && firstItem == 0)
           {
	           _smoothScroller.TargetPosition = 0;
               _recycler.GetLayoutManager().StartSmoothScroll(_smoothScroller);
           }
           else 
           {
	           _recycler.ScrollToPosition(ItemCount - 1);
           }
            
        }
        
        
        /// <summary>
        /// Text and image messages split by sender: Agent senders get the agent kinds and every
        /// other sender type gets the operator kinds. Unlisted message types fall back to Title.
        /// </summary>
        private ChatNodes GetItemNode(int position) {
            var item = GetItem(position) as Core.Models.Chat.ChatMessage;
            switch (item.Type) {
                case ChatMessageType.Title:
                    return ChatNodes.Title;
                case ChatMessageType.Time:
                    return ChatNodes.Time;
                case ChatMessageType.Text:
                    return item.Sender.SenderType == MessageSenderType.Agent ? ChatNodes.Agent : ChatNodes.Operator;
                case ChatMessageType.OperatorTyping:
                    return ChatNodes.OperatorTyping;
                case ChatMessageType.AgentTyping:
                    return ChatNodes.AgentTyping;
                case ChatMessageType.SystemInfo:
                    return ChatNodes.SystemInfo;
                case ChatMessageType.Image:
                    return item.Sender.SenderType == MessageSenderType.Agent ? ChatNodes.ImageAgent : ChatNodes.ImageOperator;
                default:
                    return ChatNodes.Title;
            }
        }

        /// <summary>
        /// For SystemInfo the result depends on the message: visible ones use the system layout,
        /// while hidden or non-ChatMessage items get the empty row layout, so they still occupy a
        /// position.
        /// </summary>
        private int GetViewFromNode(int position, ChatNodes node) {
            var item = GetItem(position) as Core.Models.Chat.ChatMessage;
            switch (node) {
                case ChatNodes.Title:
                    return Resource.Layout.item_chat_title;
                case ChatNodes.Time:
                    return Resource.Layout.item_chat_time;
                case ChatNodes.Operator:
                    return Resource.Layout.item_chat_text_operator;
                case ChatNodes.Agent:
                    return Resource.Layout.item_chat_text_agent;
                case ChatNodes.OperatorTyping:
                    return Resource.Layout.item_chat_typing_indicator_operator;
                case ChatNodes.AgentTyping:
                    return Resource.Layout.item_chat_typing_indicator_agent;
                case ChatNodes.SystemInfo:
                    if (item != null && item.IsVisible) {
                        return Resource.Layout.item_chat_system;
                    }
                    return Resource.Layout.item_chat_empty;
                case ChatNodes.SystemPayPal:
                    return Resource.Layout.item_chat_system_paypal;
                case ChatNodes.ImageAgent:
                    return Resource.Layout.item_chat_image_agent;
                case ChatNodes.ImageOperator:
                    return Resource.Layout.item_chat_image_operator;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// viewType is already a layout id from GetViewFromNode, so it is inflated as is with the
        /// binding context and not attached to parent.
        /// </summary>
        protected override View InflateViewForHolder(ViewGroup parent, int viewType, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext bindingContext) {
            return bindingContext.BindingInflate(viewType, parent, false);
        }
    }
}

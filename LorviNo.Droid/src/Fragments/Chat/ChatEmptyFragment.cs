/*
 * Shows a placeholder chat screen in the main view model's content frame, using the empty-chat
 * layout and adding no behavior of its own.
 */
using Android.OS;
using Android.Views;
using LorviNo.Core.ViewModels.Chat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Droid.Fragments.Chat {
    
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.contentFrame, true)]
    public class ChatEmptyFragment : BaseMvxFragment<ChatEmptyViewModel, string> {

        protected override int LayoutId => Resource.Layout.fragment_chat_empty;
    }
}

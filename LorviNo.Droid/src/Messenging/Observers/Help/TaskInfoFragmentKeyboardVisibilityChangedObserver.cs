/*
 * Clears the focus left in a task's step list when the keyboard closes. The activity's focused
 * view is looked up and loses its focus if it lies within the recycler, and opening messages are
 * ignored.
 */
using Android.App;
using AndroidX.RecyclerView.Widget;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Observers.Base;

namespace LorviNo.Droid.Messenging.Observers.Help
{
    /// <summary>
    /// When the keyboard closes over a task's steps, the field that had the focus in the list
    /// loses it.
    /// </summary>
    public class TaskInfoFragmentKeyboardVisibilityChangedObserver : MvxMessageObserver<KeyboardVisibilityChangedMessage>
    {
        private readonly Activity _activity;
        private readonly RecyclerView _recycler;

        public TaskInfoFragmentKeyboardVisibilityChangedObserver(Activity activity, RecyclerView recycler) : base(false)
        {
            _activity = activity;
            _recycler = recycler;
        }

        protected override void OnMessageArrived(KeyboardVisibilityChangedMessage messageToHandle)
        {
            if (messageToHandle.Visible)
            {
                return;
            }

            var focused = _activity?.CurrentFocus;
            // Without a recycler, any focused view in the activity is cleared. With a recycler,
            // only a view inside it is cleared, so fields elsewhere keep their focus.
            if (focused != null && (_recycler == null || IsInside(focused, _recycler)))
            {
                focused.ClearFocus();
            }
        }

        private static bool IsInside(Android.Views.View view, Android.Views.View ancestor)
        {
            // Walks up the parent chain starting at the view itself. The cast ends the walk at the
            // first parent that is not a view, giving false. For example, a field inside a row of
            // the recycler reaches the recycler in two steps and returns true.
            for (var current = view; current != null; current = current.Parent as Android.Views.View)
            {
                if (current == ancestor)
                {
                    return true;
                }
            }

            return false;
        }
    }
}

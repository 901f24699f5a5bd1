/*
 * Wraps an Action as a SearchView close listener, running it when the search view closes.
 */
using System;
using AndroidX.AppCompat.Widget;

namespace LorviNo.Droid.Common.Extensions.ActionWrappers
{
    class SearchViewOnCloseListenerActionWrapper : Java.Lang.Object, SearchView.IOnCloseListener
    {
        readonly Action _action;

        public SearchViewOnCloseListenerActionWrapper(Action action)
        {
            _action = action;
        }

        public bool OnClose()
        {
            _action?.Invoke();

            // Returning true tells SearchView the close was handled, so it skips its default
            // clearing and collapsing.
            return true;
        }
    }
}

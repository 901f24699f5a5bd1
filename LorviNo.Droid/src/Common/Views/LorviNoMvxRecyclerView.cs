using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// A recycler view that its rows can tell, through StateChangedCommand, that one of them
    /// changed its state (expanded or collapsed), so the list is laid out again.
    /// </summary>
    [Register("lorvino.droid.common.views.LorviNoMvxRecyclerView")]
    public class LorviNoMvxRecyclerView : MvxRecyclerView
    {
        public LorviNoMvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LorviNoMvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            StateChangedCommand = new MvxCommand(OnItemStateChanged);
        }

        public LorviNoMvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            StateChangedCommand = new MvxCommand(OnItemStateChanged);
        }

        public ICommand StateChangedCommand { get; }

        private void OnItemStateChanged()
        {
            GetAdapter()?.NotifyDataSetChanged();
            RequestLayout();
        }
    }
}

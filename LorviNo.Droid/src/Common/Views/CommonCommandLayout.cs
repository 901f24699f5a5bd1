/*
 * A LinearLayout that supplies its own inner layout and moves the children declared for it into
 * that layout's container. Every constructor calls Initialize, which inflates the shared part when
 * the view is empty and then binds _container. Once inflation finishes, OnFinishInflate gathers
 * each child that lacks the "common_command_layout_element" string tag and moves it, on the main
 * thread, from this view into _container.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Com.Lilarcor.Cheeseknife;
using static Android.Views.ViewGroup;

namespace LorviNo.Droid.Common.Views
{
    [Register("CommonCommandLayout")]
    public class CommonCommandLayout : LinearLayout
    {
        /// <summary>
        /// Bound by Cheeseknife.Inject in Initialize.
        /// </summary>
        [InjectView(Resource.Id.layout_container)]
        LinearLayout _container;

        public CommonCommandLayout(Context context) : base(context)
        {
            Initialize();
        }

        public CommonCommandLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public CommonCommandLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public CommonCommandLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        protected CommonCommandLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        protected override void OnFinishInflate()
        {
            // Children are collected first and moved afterwards, so removing views cannot shift
            // the indexes the scan uses.
            List<View> toReposition = new List<View>();
            for (int i = 0; i < ChildCount; i++)
            {
                View child = GetChildAt(i);

                // A child with no tag, or a tag that is not a Java string, also counts as one to
                // move.
                if (!(child?.Tag is Java.Lang.String tagString) ||
                    !tagString.Equals((Java.Lang.Object)"common_command_layout_element"))
                {
                    toReposition.Add(child);
                }
            }

            // Runs the moves on the main thread, since view hierarchy changes belong there.
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() => 
            {
                foreach (var view in toReposition)
                {
                    RemoveView(view);
                    _container.AddView(view);
                    view.Invalidate();
                }

                _container.Invalidate();
            });
        }

        private void Initialize()
        {
            var _inflater = (LayoutInflater)(Context?.GetSystemService(Context.LayoutInflaterService));
            // The shared part is inflated only when the view has no children yet, and it is
            // attached to this view as direct children.
            if (ChildCount == 0)
            {
                _inflater.Inflate(Resource.Layout.part_common_command, this, true);
            }

            // Comes after inflation so the lookup for _container can see the inflated views.
            Cheeseknife.Inject(this, this);
        }
    }
}

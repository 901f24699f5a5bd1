using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using LorviNo.Core.Services;

namespace LorviNo.Droid.Common.Views.GuideView
{
    /// <summary>
    /// A one-time hint laid over the screen: it names the view it highlights and shows its texts;
    /// a tap (or back) dismisses it and announces that with a GuideViewHiddenMessage.
    /// </summary>
    [Register("lorvino.droid.common.views.guideview.GuideView")]
    public class GuideView : FrameLayout
    {
        public enum HighlightShape
        {
            Oval,
            Rectangle
        }

        /// <summary>
        /// One text of the hint: its size in sp, its colour and whether it is bold.
        /// </summary>
        public class TextAttributes
        {
            public TextAttributes(string text, int textSize, Color color, bool bold)
            {
                Text = text;
                TextSize = textSize;
                Color = color;
                Bold = bold;
            }

            public string Text { get; }

            public int TextSize { get; }

            public Color Color { get; }

            public bool Bold { get; }
        }

        public GuideView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private GuideView(Context context, GuideViewRequestMessage request, View target) : base(context)
        {
            Request = request;
            Target = target;

            var texts = new LinearLayout(context)
            {
                Orientation = Orientation.Vertical
            };
            foreach (var attributes in request.TextAttributes)
            {
                var textView = new TextView(context)
                {
                    Text = attributes.Text
                };
                textView.SetTextSize(Android.Util.ComplexUnitType.Sp, attributes.TextSize);
                textView.SetTextColor(attributes.Color);
                if (attributes.Bold)
                {
                    textView.SetTypeface(null, TypefaceStyle.Bold);
                }

                texts.AddView(textView);
            }

            AddView(texts);
            Click += (sender, args) => Dismiss();
        }

        public GuideViewRequestMessage Request { get; }

        /// <summary>
        /// The highlighted view.
        /// </summary>
        public View Target { get; }

        /// <summary>
        /// Lays a guide for the request over the activity's content; nothing is shown when the
        /// screen has no view with the requested id.
        /// </summary>
        public static GuideView Show(Activity activity, GuideViewRequestMessage request)
        {
            var content = activity.FindViewById(global::Android.Resource.Id.Content) as ViewGroup;
            var target = activity.FindViewById(request.ViewId);
            if (content == null || target == null)
            {
                return null;
            }

            FindShown(activity)?.Dismiss();

            var guideView = new GuideView(activity, request, target);
            content.AddView(guideView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            guideView.BringToFront();
            return guideView;
        }

        /// <summary>
        /// The guide shown over the activity, or null.
        /// </summary>
        public static GuideView FindShown(Activity activity)
        {
            var content = activity?.FindViewById(global::Android.Resource.Id.Content) as ViewGroup;
            if (content == null)
            {
                return null;
            }

            for (var i = content.ChildCount - 1; i >= 0; i--)
            {
                if (content.GetChildAt(i) is GuideView guideView)
                {
                    return guideView;
                }
            }

            return null;
        }

        public void Dismiss()
        {
            (Parent as ViewGroup)?.RemoveView(this);
            ServicesLocation.Messenger.Publish(new GuideViewHiddenMessage(this, Request));
        }
    }
}

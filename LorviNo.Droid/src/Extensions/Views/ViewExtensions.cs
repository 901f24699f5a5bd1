/*
 * View helpers for rendering a view into a bitmap, animating a height collapse or expand, and
 * reading or changing top and bottom margins. Collapse and Expand set the animation length from
 * the height in dp, so taller views animate longer.
 */
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.App;
using AndroidX.RecyclerView.Widget;
using LorviNo.Droid.Common.Views;
using LorviNo.Droid.Extensions;

namespace LorviNo.Droid.Extensions.Views
{
    public static class ViewExtensions
    {
        public static Bitmap LoadBitmapFromView(this View v, bool wrapContent = true)
        {
            if (wrapContent)
                v.Measure(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            else
                v.Measure(v.Width, v.Height);

            // The bitmap takes the measured size; a view measuring 0 in either dimension makes
            // CreateBitmap throw.
            var b = Bitmap.CreateBitmap(v.MeasuredWidth, v.MeasuredHeight, Bitmap.Config.Argb8888);
            var c = new Canvas(b);

            // Layout keeps the view's current left and top and applies the measured size, so Draw
            // paints at that size.
            v.Layout(v.Left, v.Top, v.Left + v.MeasuredWidth, v.Top + v.MeasuredHeight);
            v.Draw(c);
            
            return b;
        }

        public static void Collapse(this View v)
        {
            int initialHeight = v.MeasuredHeight;

            var view = new CollapseHeightAnimation(v, initialHeight);
            // The duration in milliseconds equals the height in dp: 300 px at density 2 animates
            // for 150 ms.
            view.Duration = (int) (initialHeight / Application.Context.Resources.DisplayMetrics.Density);
            v.StartAnimation(view);
        }

        public static void Expand(this View v)
        {
            // Measures the full height the view will grow to before it is shrunk for the
            // animation.
            v.Measure(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            var targetHeight = v.MeasuredHeight;

            // Older versions of android (pre API 21) cancel animations for views with a height of 0.
            v.LayoutParameters.Height = 1;
            // Made visible only after the height is set to 1, so it appears at that height and the
            // animation grows it to targetHeight.
            v.Visibility = ViewStates.Visible;
            var expandHeightAnimation = new ExpandHeightAnimation(v, targetHeight);
            expandHeightAnimation.Duration = (int) (targetHeight / Application.Context.Resources.DisplayMetrics.Density);
            v.StartAnimation(expandHeightAnimation);
            
        }

        public static void SetBottomMargin(this View view, int value)
        {
            // Only views whose layout params carry margins are changed; all others are left as
            // they are.
            if (!(view.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams))
                return;


            // Skipping an unchanged value avoids reassigning LayoutParameters, which requests a
            // new layout.
            if (layoutParams.BottomMargin == value)
                return;

            layoutParams.BottomMargin = value;
            view.LayoutParameters = layoutParams;
        }

        public static void SetTopMargin(this View view, int value)
        {
            if (!(view.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams))
                return;
            
            if (layoutParams.TopMargin == value)
                return;
            
            layoutParams.TopMargin = value;
            view.LayoutParameters = layoutParams;
        }
        
        public static int GetTopMargin(this View view)
        {
            // Views without margin layout params report 0.
            if (!(view.LayoutParameters is ViewGroup.MarginLayoutParams marginLayoutParams))
                return 0;
            
            return marginLayoutParams.TopMargin;
        }
    }
}

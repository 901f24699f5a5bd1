/*
 * Slides a bottom panel view down out of sight or back up, and moves the map's bottom padding in
 * step so the map's usable area follows the uncovered screen. Showing or hiding sets the
 * visibility flag and starts two 250 ms int animators over the same range. One animator drives the
 * view's TranslationY, and the other sets the map padding to the panel height minus the current
 * value. The panel height comes from the view, or from a dp-based default while the view still has
 * no height, and the first positive result is cached.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using LorviNo.Core.Interfaces;
using LorviNo.Core.PlatformSpecific.Map;

namespace LorviNo.Droid.Services.Main
{
    public class DroidBottomPanelAnimator : IBottomPanelAnimator
    {
        //default height and padding for bottom part of screen regardless of phone dpi
        public const int DefaultTasksPanelHeightDp = 105;
        public const int DefaultTasksPanelPaddingDp = 20;

        public const int TaskDelayBeforeShow = 1000;

        private readonly View _hideableView;
        private readonly IGoogleMapHandler _googleMapHandler;
        private readonly int _defaultTasksPanelPaddingPx;
        private readonly int _defaultTasksPanelHeightPx;
        private int? _cachedHeight;

        public DroidBottomPanelAnimator(View hideableView, IGoogleMapHandler googleMapHandler)
        {
            _hideableView = hideableView;
            _googleMapHandler = googleMapHandler;
            var displayMetrics = Application.Context.Resources.DisplayMetrics;
            // Converts dp to px with the horizontal dpi divided by the default density of 160. For
            // example, an Xdpi of 320 gives a factor of 2, so 20 dp becomes 40 px and 105 dp
            // becomes 210 px.
            _defaultTasksPanelPaddingPx = (int) Math.Round(DefaultTasksPanelPaddingDp * (displayMetrics.Xdpi / (float) DisplayMetricsDensity.Default));
            _defaultTasksPanelHeightPx = (int) Math.Round(DefaultTasksPanelHeightDp * (displayMetrics.Xdpi / (float) DisplayMetricsDensity.Default));
        }

        public bool IsPanelVisible { get; private set; }

        /// <summary>
        /// True only after the view has a measured height and rests within 0.01 px of its
        /// untranslated position.
        /// </summary>
        public bool IsRecyclerInitialized => _hideableView.Height > 0 && Math.Abs(_hideableView.TranslationY) < 0.01f;

        //at the beginning of app start height of bottom sheet is 0 so to prevent the bottom map inset from being 0 and recalculating
        //whole layout , we have to calculate default height
        private int CalculatedPanelHeight => CalculateHeight();

        public void HideTasksPanel()
        {
            IsPanelVisible = false;
            // Hiding animates 0 to H, so the map padding shrinks from H to 0 while the view moves
            // H pixels down.
            AnimateMap(0, CalculatedPanelHeight);
            AnimateView(0, CalculatedPanelHeight);
        }

        public void ShowTasksPanel()
        {
            IsPanelVisible = true;
            // Showing runs the reverse range, so the padding grows from 0 back to H as the view
            // returns to translation 0.
            AnimateMap(CalculatedPanelHeight, 0);
            AnimateView(CalculatedPanelHeight, 0);
        }

        /// <summary>
        /// Any positive result is cached, including the dp default used before layout, so later
        /// calls never re-read the view.
        /// </summary>
        private int CalculateHeight()
        {
            if (_cachedHeight.HasValue)
            {
                return _cachedHeight.Value;
            }

            var paddingTop = _hideableView.PaddingTop == 0 ? _defaultTasksPanelPaddingPx : _hideableView.PaddingTop;
            // The measured height minus the top padding is used. For example, a height of 300 with
            // PaddingTop 0 and a 40 px default padding gives 260.
            var height = _hideableView.Height == 0 ? _defaultTasksPanelHeightPx : _hideableView.Height - paddingTop;

            // A zero or negative result, such as a padding larger than the height, is returned but
            // not cached, so the next call computes it again.
            if (height > 0)
            {
                _cachedHeight = height;
            }

            return height;
        }

        private void AnimateView(int from, int to)
        {
            var animator = ValueAnimator.OfInt(from, to);
            animator.SetInterpolator(new AccelerateInterpolator(2));
            animator.SetDuration(250);
            animator.Update += ViewAnimatorOnUpdate;
            animator.Start();
        }

        private void AnimateMap(int from, int to)
        {
            var animator = ValueAnimator.OfInt(from, to);
            animator.SetInterpolator(new AccelerateInterpolator(2));
            animator.SetDuration(250);
            animator.Update += MapAnimatorOnUpdate;
            animator.Start();
        }

        private void MapAnimatorOnUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
        {
            var value = (int) e.Animation.AnimatedValue;
            // The padding is the complement of the translation. For example, with H = 210 and an
            // animated value of 50, the padding is 160.
            _googleMapHandler.SetBottomPadding(CalculatedPanelHeight - value);
        }

        private void ViewAnimatorOnUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
        {
            var value = (int) e.Animation.AnimatedValue;
            _hideableView.TranslationY = value;
        }
    }
}

/*
 * Map marker view that shows a price and a currency over a background chosen from the marker's
 * color. Construction inflates the layout, binds the text views and reads four reference colors
 * from resources. MarkerColor may be set only after that, whether from the layout attribute or
 * from code, because its setter compares against those colors and writes to the bound text views.
 * Each MarkerColor assignment picks a background drawable and a black or white text color.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using MvvmCross;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Common.Views
{
    [RegisterAttribute("lorvino.droid.common.views.TaskPositionMarker")]
    public class TaskPositionMarker : MarkerView
    {
        private int _activeColor;

        private int _availableColor;

        [InjectView(Resource.Id.textViewMarkerCurrency)]
        private TextView _currencyTextView;

        private int _disabledColor;

        private Color _markerColor;

        [InjectView(Resource.Id.textViewMarkerPrice)]
        private TextView _priceTextView;

        private int _trainingColor;


        /// <summary>
        /// Built from code, this constructor reads no attributes, so the view keeps the default
        /// background from Initialize until MarkerColor is set.
        /// </summary>
        public TaskPositionMarker(Context context) : base(context)
        {
            Initialize();
        }

        public TaskPositionMarker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        public TaskPositionMarker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        /// <summary>
        /// Reads null before the layout is bound. Writes go only to the price text view, not the
        /// currency one.
        /// </summary>
        public override string Text
        {
            get => _priceTextView?.Text;
            set => _priceTextView.Text = value;
        }

        public override Color MarkerColor
        {
            get => _markerColor;
            set
            {
                _markerColor = value;
                SetMarkerColors();
            }
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.view_task_position_marker, this);
            Cheeseknife.Inject(this, this);
            // The four reference colors are resolved through the current top activity taken from
            // the MvvmCross container, not through this view's own context, so that activity must
            // exist when the marker is built.
            IMvxAndroidCurrentTopActivity currentTopActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            _availableColor = ContextCompat.GetColor(currentTopActivity.Activity, Resource.Color.MarkerColorAvailable);
            _activeColor = ContextCompat.GetColor(currentTopActivity.Activity, Resource.Color.MarkerColorActive);
            _disabledColor = ContextCompat.GetColor(currentTopActivity.Activity, Resource.Color.MarkerColorDisabled);
            _trainingColor = ContextCompat.GetColor(currentTopActivity.Activity, Resource.Color.MarkerColorTraining);
            Background = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_marker_background_dis);
        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
            // Walks only the attributes the layout actually gives. Index 0 is the first entry of
            // the TaskPositionMarker styleable, read as a color with white as the fallback.
            // Recycle must come after the last read.
            var typedArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.TaskPositionMarker, 0, 0);
            for (var i = 0; i < typedArray.IndexCount; i++)
            {
                var attr = typedArray.GetIndex(i);
                switch (attr)
                {
                    case 0:
                        MarkerColor = typedArray.GetColor(attr, Color.White);
                        break;
                }
            }

            typedArray.Recycle();
        }

        private void SetMarkerColors()
        {
            // Compares ARGB integers, and the first match wins: if two resource colors were equal,
            // the earlier branch would take the color. A color that matches none of the five
            // branches keeps the current background. White is compared as (int)Color.White, which
            // is 0xFFFFFFFF, or -1.
            if (_markerColor.ToArgb() == _activeColor)
            {
                Background = ContextCompat.GetDrawable(Context, Resource.Drawable.taskMarkerActive);
            }
            else if (_markerColor.ToArgb() == _availableColor)
            {
                Background = ContextCompat.GetDrawable(Context, Resource.Drawable.taskMarkerAvailable);
            }
            else if (_markerColor.ToArgb() == _disabledColor)
            {
                Background = ContextCompat.GetDrawable(Context, Resource.Drawable.taskMarkerDisabled);
            }
            else if (_markerColor.ToArgb() == _trainingColor)
            {
                Background = ContextCompat.GetDrawable(Context, Resource.Drawable.taskMarkerTraining);
            }
            else if (_markerColor.ToArgb() == (int)Color.White)
            {
                Background = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_marker_background_dis);
            }

            // Text turns black only on exact white, so it stays readable on the white background.
            // Any other color, even one that matched no branch, gets white text.
            if (_markerColor == Color.White)
            {
                _priceTextView.SetTextColor(Color.Black);
                _currencyTextView.SetTextColor(Color.Black);
            }
            else
            {
                _priceTextView.SetTextColor(Color.White);
                _currencyTextView.SetTextColor(Color.White);
            }
        }
    }
}

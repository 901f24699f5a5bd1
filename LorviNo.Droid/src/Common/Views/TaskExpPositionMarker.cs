/*
 * Marker view that shows a label and an icon and switches its background drawable to match the
 * assigned MarkerColor. Initialize inflates the layout, injects the two children, resolves four
 * palette colors from the current top activity and loads the black and white icons. Constructors
 * that receive XML attributes then apply markerColor, which goes through the MarkerColor setter. A
 * white marker gets black text and the black icon, and any other color gets white text and the
 * white icon.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using MvvmCross;
using LorviNo.Core.Extensions;


namespace LorviNo.Droid.Common.Views
{
    public class TaskExpPositionMarker : MarkerView
    {
        /// <summary>
        /// Palette colors are stored as ARGB ints so they can be compared with
        /// MarkerColor.ToArgb().
        /// </summary>
        private int _activeColor;
        private int _availableColor;

        private int _disabledColor;

        [InjectView(Resource.Id.taskPositionMarkerImage)]
        private ImageView _expImageView;

        [InjectView(Resource.Id.taskPositionMarkerLabel)]
        private TextView _expTextView;

        private Drawable _imageBlack;
        private Drawable _imageWhite;

        private Color _markerColor;
        private int _trainingColor;

        public TaskExpPositionMarker(Context context) : base(context)
        {
            Initialize();
        }

        public TaskExpPositionMarker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            // This must follow Initialize, because the MarkerColor setter uses the injected views
            // and the resolved palette.
            ApplyAttributes(attrs);
        }

        public TaskExpPositionMarker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        public override string Text
        {
            // The getter tolerates a missing label, but the setter requires the injected view.
            get => _expTextView?.Text;
            set => _expTextView.Text = value;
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
            Inflate(Context, Resource.Layout.TaskExpPositionMarker, this);
            Cheeseknife.Inject(this, this);

            // The colors are resolved against the current top activity from the IoC container
            // rather than this view's Context, so an activity must already be on top.
            var activity = Mvx.IoCProvider.Resolve<MvvmCross.Platforms.Android.IMvxAndroidCurrentTopActivity>();
            _availableColor = AndroidX.Core.Content.ContextCompat.GetColor(activity.Activity, Resource.Color.colorAvailable);
            _activeColor = AndroidX.Core.Content.ContextCompat.GetColor(activity.Activity, Resource.Color.colorActive);
            _disabledColor = AndroidX.Core.Content.ContextCompat.GetColor(activity.Activity, Resource.Color.colorDisabled);
            _trainingColor = AndroidX.Core.Content.ContextCompat.GetColor(activity.Activity, Resource.Color.colorPrimary);
            _imageBlack = Resources.GetDrawable(Resource.Drawable.ic_exp_black_24dp);
            _imageWhite = Resources.GetDrawable(Resource.Drawable.ic_exp_white_24dp);

            // The default background is the same one a white marker gets.
            Background = Resources.GetDrawable(Resource.Drawable.ic_gary_stroke_12dp);
        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
            var a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.TaskPositionMarker, 0, 0);

            for (var i = 0; i < a.IndexCount; i++)
            {
                var attr = a.GetIndex(i);

                // Only markerColor is read. White is the fallback if the attribute cannot be
                // resolved to a color.
                if (attr == Resource.Styleable.TaskPositionMarker_markerColor)
                    MarkerColor = a.GetColor(attr, Color.White);
            }

            // Recycle releases the typed array, so it must not be used after this point.
            a.Recycle();
        }

        private void SetMarkerColors()
        {
            // The first match wins, and a color outside the palette leaves the background
            // unchanged. For example, a color matching none of the five keeps the previous
            // drawable but still gets white text.
            if (_markerColor.ToArgb() == _activeColor)
                Background = Resources.GetDrawable(Resource.Drawable.ic_task_quest_active_12dp);
            else if (_markerColor.ToArgb() == _availableColor)
                Background = Resources.GetDrawable(Resource.Drawable.ic_task_quest_available_12dp);
            else if (_markerColor.ToArgb() == _disabledColor)
                Background = Resources.GetDrawable(Resource.Drawable.ic_task_quest_disabled_12dp);
            else if (_markerColor.ToArgb() == _trainingColor)
                Background = Resources.GetDrawable(Resource.Drawable.ic_task_quest_active_training_12dp);
            else if (_markerColor.ToArgb() == Color.White)
                Background = Resources.GetDrawable(Resource.Drawable.ic_gary_stroke_12dp);

            // This compares Color values directly, while the checks above compare ARGB ints.
            if (_markerColor == Color.White)
            {
                _expTextView.SetTextColor(Color.Black);
                _expImageView.SetImageDrawable(_imageBlack);
            }
            else
            {
                _expTextView.SetTextColor(Color.White);
                _expImageView.SetImageDrawable(_imageWhite);
            }
        }
    }
}

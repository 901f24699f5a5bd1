/*
 * Region marker views for the map that show a photo, an optional name and a prize total over a
 * background colored by state. GetView is the entry point: it keeps one view per region in a
 * static cache, refills that view on each call from the region's data and the camera zoom, and
 * reuses it while the same context asks. The first photo assignment on a view starts the load, and
 * the caller's callback is raised on the UI thread once when the load starts and again when it
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using FFImageLoading;
using FFImageLoading.Cross;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using MvvmCross;
using MvvmCross.Platforms.Android;
using LorviNo.Core.Models.Tasks;
using LorviNo.Droid.Common.Imaging;
using LorviNo.Droid.Converters.Tasks;
using Region = LorviNo.Core.Models.Tasks.Region;

namespace LorviNo.Droid.Common.Views
{
    [RegisterAttribute("lorvino.droid.common.views.TaskRegionCenterMarker")]
    public class TaskRegionCenterMarker : RelativeLayout
    {
        /// <summary>
        /// Static, and cleared when another activity asks for a view, so it holds only the views
        /// of the activity in use; Region needs stable equality and hashing to serve as a key.
        /// </summary>
        private static readonly Dictionary<Region, TaskRegionCenterMarker> _renderedRegions =
            new Dictionary<Region, TaskRegionCenterMarker>();

        /// <summary>
        /// Shared by every view and created on first use in GetView.
        /// </summary>
        private static TaskStateToColorConverter _converter;

        private int _activeColor;

        private int _availableColor;

        private int _disabledColor;

        [InjectView(Resource.Id.imageViewRegionPhoto)]
        private CircleImageCachedView _image;

        private string _imagePath;

        /// <summary>
        /// Set on the first LoadUrl and never reset, so each view loads its photo at most once. A
        /// later, different RegionPhoto is stored but not loaded.
        /// </summary>
        private bool _imageViewLoaded;

        [InjectView(Resource.Id.linearLayoutPrizeContainer)]
        private LinearLayout _linearLayoutPrizeContainer;

        private Color _markerColor;

        /// <summary>
        /// Replaced on each GetView call, so only the most recent caller is told when a load
        /// finishes.
        /// </summary>
        private Action<TaskRegionCenterMarker> _onLoadUrl;

        private Region _region;

        [InjectView(Resource.Id.textViewMarkerCurrency)]
        private TextView _textViewRegionCurrency;

        [InjectView(Resource.Id.textViewRegionName)]
        private TextView _textViewRegionName;

        [InjectView(Resource.Id.textViewMarkerPrice)]
        private TextView _textViewRegionPrize;

        private int _trainingColor;

        public TaskRegionCenterMarker(Context context) : base(context)
        {
            Initialize();
        }

        public TaskRegionCenterMarker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public TaskRegionCenterMarker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public string RegionPhoto
        {
            get => _imagePath;

            set
            {
                // An unchanged path skips the load, so reusing a cached view with the same photo
                // raises no callback.
                if (RegionPhoto == value)
                {
                    return;
                }

                _imagePath = value;
                LoadUrl();
            }
        }

        public string RegionName
        {
            get => _textViewRegionName.Text;

            set => _textViewRegionName.Text = value;
        }

        public decimal RegionPrize
        {
            // Parses the shown text with the current culture, which matches the setter's ToString,
            // so the value round-trips only while the culture stays the same. Empty text reads as
            // zero.
            get => !string.IsNullOrEmpty(_textViewRegionPrize.Text) ? decimal.Parse(_textViewRegionPrize.Text) : decimal.Zero;

            set => _textViewRegionPrize.Text = value.ToString();
        }

        public Color MarkerColor
        {
            get => _markerColor;
            set
            {
                _markerColor = value;
                SetMarkerColors();
            }
        }

        // We provide this static method to keep markers (view associated with region) persistent
        public static TaskRegionCenterMarker GetView(
            Context context,
            Region region,
            float cameraPositionZoom,
            Action<TaskRegionCenterMarker> urlLoadedCallback)
        {
            TaskRegionCenterMarker result = null;
            // A map activity closed and opened again brings a new context: the views built for the
            // closed one are let go with it. The cached views all share one context, so the first
            // one tells.
            if (_renderedRegions.Values.FirstOrDefault()?.Context != context)
            {
                _renderedRegions.Clear();
            }

            // Region equality decides reuse: an equal region gets the same view, and the steps
            // below overwrite all of its fields.
            if (_renderedRegions.ContainsKey(region))
            {
                result = _renderedRegions[region];
            }
            else
            {
                result = new TaskRegionCenterMarker(context);
                _renderedRegions.Add(region, result);
            }

            _converter = _converter ?? new TaskStateToColorConverter();
            // The converter's result is cast to Color, and SetMarkerColors then matches it against
            // the four resource colors and white.
            Color markerColor = (Color)_converter.Convert(region.RegionState, typeof(Color), null, CultureInfo.InvariantCulture);
            // The name shows only below zoom 8.5: at zoom 8 the label reads the region name, and
            // at zoom 10 it is empty.
            var regionName = cameraPositionZoom < 8.5 ? region.Name : string.Empty;
            // InvokeViewLoaded looks the view up through _region and calls _onLoadUrl, so both
            // must be set before RegionPhoto.
            result._region = region;
            result._onLoadUrl = urlLoadedCallback;
            result.RegionName = regionName;
            result.RegionPrize = region.TotalPrize;
            result.MarkerColor = markerColor;
            // this order is important, because region photo url assignment triggers 'LoadUrl' method
            result.RegionPhoto = region.RegionPhoto;
            return result;
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.view_task_region_center_marker, this);
            Cheeseknife.Inject(this, this);
            // Colors come from this view's own context. The prize container keeps its default
            // background until MarkerColor is set.
            _availableColor = ContextCompat.GetColor(Context, Resource.Color.MarkerColorAvailable);
            _activeColor = ContextCompat.GetColor(Context, Resource.Color.MarkerColorActive);
            _disabledColor = ContextCompat.GetColor(Context, Resource.Color.MarkerColorDisabled);
            _trainingColor = ContextCompat.GetColor(Context, Resource.Color.MarkerColorTraining);
            _linearLayoutPrizeContainer.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_marker_background_dis);
            // The bundled administration icon shows both while the photo loads and after a failed
            // load, and the circle transform is applied to it as well.
            _image.LoadingPlaceholderImagePath = "res:administration_icon.png";
            _image.ErrorPlaceholderImagePath = "res:administration_icon.png";
            _image.TransformPlaceholders = true;
        }

        private void LoadUrl()
        {
            if (_imageViewLoaded)
            {
                return;
            }

            // The callback fires once right away, while the placeholder shows, and again from
            // Success once the photo is in.
            InvokeViewLoaded();
            ImageService.Instance.LoadUrl(RegionPhoto).LoadingPlaceholder("res:administration_icon.png", ImageSource.CompiledResource)
                .Transform(new CircleTransformation(25d, "ffffff"))
                .Success(InvokeViewLoaded).Into(_image);
        }

        private void InvokeViewLoaded()
        {
            // The callback receives the cached view for this region, found through _region.
            var view = _renderedRegions[_region];
            if (view == null)
            {
                return;
            }

            IMvxAndroidCurrentTopActivity topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            // The callback is posted to the UI thread of the current top activity, whichever
            // thread called this method.
            topActivity.Activity.RunOnUiThread(() => _onLoadUrl?.Invoke(view));
            _imageViewLoaded = true;
        }

        /// <summary>
        /// Follows the same rules as the position marker: ARGB colors are matched in a fixed order,
        /// the first match wins, an unmatched color keeps the current background, and text is black
        /// only on exact white. Here the drawable goes on the prize container.
        /// </summary>
        private void SetMarkerColors()
        {
            if (_markerColor.ToArgb() == _activeColor)
            {
                _linearLayoutPrizeContainer.Background = Resources.GetDrawable(Resource.Drawable.taskMarkerActive);
            }
            else if (_markerColor.ToArgb() == _availableColor)
            {
                _linearLayoutPrizeContainer.Background = Resources.GetDrawable(Resource.Drawable.taskMarkerAvailable);
            }
            else if (_markerColor.ToArgb() == _disabledColor)
            {
                _linearLayoutPrizeContainer.Background = Resources.GetDrawable(Resource.Drawable.taskMarkerDisabled);
            }
            else if (_markerColor.ToArgb() == _trainingColor)
            {
                _linearLayoutPrizeContainer.Background = Resources.GetDrawable(Resource.Drawable.taskMarkerTraining);
            }
            else if (_markerColor.ToArgb() == (int)Color.White)
            {
                _linearLayoutPrizeContainer.Background = Resources.GetDrawable(Resource.Drawable.ic_marker_background_dis);
            }

            if (_markerColor == Color.White)
            {
                _textViewRegionPrize.SetTextColor(Color.Black);
                _textViewRegionCurrency.SetTextColor(Color.Black);
            }
            else
            {
                _textViewRegionPrize.SetTextColor(Color.White);
                _textViewRegionCurrency.SetTextColor(Color.White);
            }
        }
    }
}

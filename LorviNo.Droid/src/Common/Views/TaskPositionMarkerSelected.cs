/*
 * Info-window view for a map marker that shows a name, an address and a logo. The name and address
 * setters write straight to the bound text views, so they work only after Initialize has inflated
 * and bound the layout, which every constructor does first. Setting LogoImagePath starts an image
 * load. When that load succeeds, LogoLoadedCallback is raised on the main thread with this view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using FFImageLoading;
using FFImageLoading.Cross;
using FFImageLoading.Transformations;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Networking.Configuration;
using Xamarin.Essentials;

namespace LorviNo.Droid.Common.Views
{
    [RegisterAttribute("lorvino.droid.common.views.TaskPositionMarkerSelected")]
    public class TaskPositionMarkerSelected : RelativeLayout
    {
        [InjectView(Resource.Id.textViewMarkerInfoName)]
        private TextView _nameTextView;

        [InjectView(Resource.Id.textViewMarkerInfoAddress)]
        private TextView _addressTextView;

        [InjectView(Resource.Id.imageViewMarkerInfoLogo)]
        private MvxCachedImageView _logoImageView;

        private string _logoImagePath;

        private string _markerName;

        private string _markerAddress;

        public TaskPositionMarkerSelected(Context context) : base(context)
        {
            Initialize();
        }

        public TaskPositionMarkerSelected(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        public TaskPositionMarkerSelected(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs,
            defStyle)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.view_task_position_marker_info, this);
            Cheeseknife.Inject(this, this);
        }

        public string MarkerName
        {
            get => _markerName;

            set
            {
                _markerName = value;
                _nameTextView.Text = _markerName;
            }
        }

        public string MarkerAddress
        {
            get => _markerAddress;

            set
            {
                _markerAddress = value;
                _addressTextView.Text = _markerAddress;
            }
        }

        public string LogoImagePath
        {
            get => _logoImagePath;
            set
            {
                _logoImagePath = value;
                LoadUrl();
            }
        }

        /// <summary>
        /// The load is posted to the main thread instead of starting here. The posted action reads
        /// LogoImagePath when it runs, so after two quick assignments both loads use the newer
        /// path.
        /// </summary>
        private void LoadUrl()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Only a successful load reaches the callback, and a failed one raises nothing.
                // The callback is read at that moment, so it can be assigned after the path, as
                // long as that happens before the load finishes.
                ImageService.Instance.LoadUrl(LogoImagePath).Success(() =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        LogoLoadedCallback?.Invoke(this);
                    });
                }).Into(_logoImageView);
            });
        }

        /// <summary>
        /// Receives the view whose logo finished loading; when it is null, nothing is notified.
        /// </summary>
        public Action<TaskPositionMarkerSelected> LogoLoadedCallback { get; set; }
    }
}

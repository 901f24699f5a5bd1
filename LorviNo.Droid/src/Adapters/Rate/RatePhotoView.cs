using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Views;
using LorviNo.Core.Models.Tasks;
using SkiaSharp;

namespace LorviNo.Droid.Adapters.Rate
{
    /// <summary>
    /// One photo card of the rating screen: it loads the photo and, while gestures are on, rates it
    /// when swiped far enough, right for a good rating and left for a bad one.
    /// </summary>
    public class RatePhotoView : FrameLayout
    {
        /// <summary>
        /// How far, as a part of the card's width (at least 100 px), a swipe must go to rate.
        /// </summary>
        private const float SwipeRatio = 0.25f;

        private readonly RatePhoto _photo;
        private readonly Action<RatePhoto, bool> _onRated;
        private float _downX;
        private bool _rated;
        private bool _loadFailed;

        private RatePhotoView(Context context, RatePhoto photo, Action<RatePhoto, bool> onRated) : base(context)
        {
            _photo = photo;
            _onRated = onRated;

            ImageView = new ImageViewAsync(context);
            AddView(ImageView, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            Touch += OnCardTouch;
        }

        public static RatePhotoView Create(Context context, RatePhoto photo, Action<RatePhoto, bool> onRated)
        {
            var view = new RatePhotoView(context, photo, onRated);
            ImageService.Instance.LoadUrl(photo.PhotoUrl)
                        .Error(exception => view._loadFailed = true)
                        .Into(view.ImageView);
            return view;
        }

        public ImageViewAsync ImageView { get; }

        public bool GestureRecognitionEnabled { get; set; } = true;

        public bool HasError => _photo.HasError || _loadFailed;

        public string InfoText => _photo.InfoText;

        /// <summary>
        /// Keeps the image drawn on the photo, so a reload can show it again.
        /// </summary>
        public void SetNewImage(SKImage image)
        {
            _photo.NewImage = image;
            _photo.ImageChanged = true;
        }

        /// <summary>
        /// The image drawn on the photo earlier, or null when it was not drawn on.
        /// </summary>
        public SKImage ResetNewImageIfNeeded()
        {
            return _photo.ImageChanged ? _photo.NewImage : null;
        }

        private void OnCardTouch(object sender, TouchEventArgs e)
        {
            if (!GestureRecognitionEnabled || _rated)
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    _downX = e.Event.GetX();
                    break;
                case MotionEventActions.Move:
                    TranslationX = e.Event.GetX() - _downX;
                    break;
                case MotionEventActions.Up:
                    var distance = e.Event.GetX() - _downX;
                    var needed = Math.Max(100f, Width * SwipeRatio);
                    if (Math.Abs(distance) >= needed)
                    {
                        _rated = true;
                        _onRated?.Invoke(_photo, distance > 0);
                    }
                    else
                    {
                        TranslationX = 0;
                    }

                    break;
                case MotionEventActions.Cancel:
                    TranslationX = 0;
                    break;
            }
        }
    }
}

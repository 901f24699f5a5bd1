/*
 * Hosts a stack of swipeable photo cards for rating, plus a SkiaSharp canvas the view model draws
 * on. Two RatePhotoView cards can sit in the root layout at once. _frontView is the photo being
 * rated, and _backView is the next one, created ahead beneath it. LoadNext shifts the back card to
 * the front and asks the view model for another photo. The activity is also the view model's
 * canvas facade: canvas paint events go to ViewModel.PaintSurface, OnBeginDraw hands the front
 * card's bitmap to the view model, and OnEndDraw puts the drawn result back into the card.
 */
namespace LorviNo.Droid.Activities.Rate
{
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using Adapters.Rate;
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.OS;
	using Android.Views;
	using Android.Widget;
	using Base;
	using Com.Lilarcor.Cheeseknife;
	using Common.Views;
	using Core.Helpers.Settings;
	using Core.Messenging.Messages;
	using Core.Messenging.Observers;
	using Core.Messenging.Observers.Base;
	using Core.Models.Tasks;
	using Core.ViewModels.Rate;
	using Extensions;
	using MvvmCross.Binding.BindingContext;
	using SkiaSharp;
	using SkiaSharp.Views.Android;
	using ActDroid = global::Android.App.Activity;

	[Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/RatePhotoTheme", Label = "Oceń zdjęcia")]
    public class RatePhotosActivity : BaseApplicationMvxActivity<RatePhotosViewModel, RatePhotosViewModelNavigationData>,
                                      RatePhotosViewModel.ICanvasFacade
    {
        #region Fields

        [InjectView(Resource.Id.messageLayout)]
        private FrameLayout _messageLayout;
        [InjectView(Resource.Id.progressBar)]
        private ProgressBar _progressBar;
        [InjectView(Resource.Id.progressView)]
        private FrameLayout _progressView;

        [InjectView(Resource.Id.root)]
        private RelativeLayout _root;

        [InjectView(Resource.Id.infoText)]
        private TextView _infoText;

        [InjectView(Resource.Id.undoButton)]
        private ImageButton _undoButton;

        [InjectView(Resource.Id.controls)]
        private LinearLayout _controls;

        [InjectView(Resource.Id.tutorial)]
        private RelativeLayout _tutorial;

        [InjectView(Resource.Id.canvas)]
        private SKCanvasView _canvas;

        [InjectView(Resource.Id.comment)]
        private RelativeLayout _comment;

        /// <summary>
        /// Card on top that receives gestures; null when no photo is left to show.
        /// </summary>
        private RatePhotoView _frontView;

        /// <summary>
        /// Next card, kept beneath the front card with gestures disabled until LoadNext promotes
        /// it.
        /// </summary>
        private RatePhotoView _backView;

        #endregion Fields

        #region Properties

        public override int LayoutId => Resource.Layout.rate_photos_gallery;

        public override int LayoutRootId => Resource.Id.root;

        #endregion Properties

        #region Methods

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            _progressBar.SetupIndeterminate(new Color(AndroidX.Core.Content.ContextCompat.GetColor(this, Resource.Color.black)));

            // Images-loaded events rebuild both cards; the handler is detached in OnDestroy.
            ViewModel.OnNotifyImagesLoaded += OnImagesLoaded;
            ViewModel.CanvasFacade = this;
            _canvas.SetOnTouchListener(new MoveGestureRecognizer(ViewModel));

            _canvas.PaintSurface += _canvas_PaintSurface;

            var set = this.CreateBindingSet<RatePhotosActivity, RatePhotosViewModel>();

            // TutorialActive changes drive the IsTutorialVisible setter below, which animates the
            // overlay.
            set.Bind(this).For(a => a.IsTutorialVisible).To(vm => vm.TutorialActive);

            set.Apply();
        }

        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            yield return new Messenging.Observers.Main.ChangeSoftInputStateObserver(this);
            // Lock messages toggle gestures on the front card only; the back card keeps gestures
            // off either way.
            yield return new InvokeActionMessageObserver<LockRatePhotoInteractionMessage>(SwitchLockState);
            // Base observers are yielded after this activity's own two.
            foreach (var observer in base.GetMessageObservers())
            {
                yield return observer;
            }
        }

        private void SwitchLockState(LockRatePhotoInteractionMessage message)
        {
            if (_frontView != null)
            {
                _frontView.GestureRecognitionEnabled = !message.Locked;
            }
        }

        public bool IsTutorialVisible
        {
            get => ViewModel.TutorialActive;
            // Showing fades the overlay from 0 to 1 over 400 ms. Hiding fades it out and sets Gone
            // only when the fade ends. A hide request while already Gone returns early, so no fade
            // runs on an overlay that is not on screen.
            set
            {
                if (value)
                {
                    _tutorial.Visibility = ViewStates.Visible;
                    _tutorial.Alpha = 0;
                    _tutorial.Animate().Alpha(1).SetDuration(400).Start();
                }
                else
                {
                    if (_tutorial.Visibility == ViewStates.Gone)
                    {
                        return;
                    }
                    _tutorial.Alpha = 1;
                    _tutorial.Animate().Alpha(0).SetDuration(400).WithEndAction(new RunnableActionWrapper(() =>
                    {
                        _tutorial.Visibility = ViewStates.Gone;
                    })).Start();
                }
            }
        }

        private void _canvas_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            ViewModel.PaintSurface(e.Surface, e.Info);
        }

        protected override void OnResume()
        {
            // Draw hooks are attached only while resumed and detached in OnPause, so draw events
            // raised while paused are not handled here.
            ViewModel.OnBeginDraw += ViewModel_OnBeginDraw;
            ViewModel.OnEndDraw += ViewModel_OnEndDraw;
            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel.OnBeginDraw -= ViewModel_OnBeginDraw;
            ViewModel.OnEndDraw -= ViewModel_OnEndDraw;

            base.OnPause();
        }

        /// <summary>
        /// Returns false, and the view model gets no bitmap, when there is no front card, the card
        /// reports an error, or its drawable yields no BitmapDrawable bitmap. Otherwise it passes a
        /// Skia bitmap converted from it, with the display density.
        /// </summary>
        private bool ViewModel_OnBeginDraw()
        {
            if (_frontView == null || _frontView.HasError)
            {
                return false;
            }

            var drawable = _frontView.ImageView.Drawable;
            if (drawable == null)
            {
                return false;
            }

            var bitmapDrawable = drawable as BitmapDrawable;
            var bitmap = bitmapDrawable?.Bitmap;

            var sKBitmap = bitmap?.ToSKBitmap();
            if (sKBitmap == null)
            {
                return false;
            }

            float density = Resources.DisplayMetrics.Density;
            ViewModel.SetBitmap(sKBitmap, density);
            return true;
        }

        /// <summary>
        /// The drawn image is shown in the front card's ImageView and also stored on the card
        /// through SetNewImage.
        /// </summary>
        private void ViewModel_OnEndDraw(SKImage image)
        {
            if (_frontView == null)
            {
                return;
            }

            _frontView.ImageView.SetImageBitmap(image.ToBitmap());
            _frontView.SetNewImage(image);
        }

        /// <summary>
        /// Drops both cards and calls LoadNext twice. The first call only creates a back card from
        /// the first photo. The second promotes it to front and creates the next back card. If the
        /// new front card returns an image from ResetNewImageIfNeeded, that image is shown.
        /// </summary>
        private void OnImagesLoaded()
        {
            if (_frontView != null)
            {
                _root.RemoveView(_frontView);
                _frontView = null;
            }
            if (_backView != null)
            {
                _root.RemoveView(_backView);
                _backView = null;
            }
            LoadNext();
            LoadNext();

            if (_frontView != null)
            {
                var image = _frontView.ResetNewImageIfNeeded();
                if (image != null)
                {
                    _frontView.ImageView.SetImageBitmap(image.ToBitmap());
                }
            }
        }

        protected override void OnDestroy()
        {
            ViewModel.OnNotifyImagesLoaded -= OnImagesLoaded;
            base.OnDestroy();
        }

        private RatePhotoView CreateRatePhotoView(RatePhoto photo)
        {
            var view = RatePhotoView.Create(this, photo, OnPhotoRated);
            var lp = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            _root.AddView(view, lp);
            return view;
        }

        /// <summary>
        /// Gestures on the front card stay off while the rating call is awaited, then come back on
        /// before the next card is loaded.
        /// </summary>
        private async void OnPhotoRated(RatePhoto photo, bool rate)
        {
            if (_frontView != null)
            {
                _frontView.GestureRecognitionEnabled = false;
            }

            var stateChanged = await ViewModel.RatePhoto(photo, rate);

            if (_frontView != null)
            {
                _frontView.GestureRecognitionEnabled = true;
            }

            LoadNext();
        }

        /// <summary>
        /// The card is raised first, then the progress view, canvas, controls, undo button,
        /// comment, tutorial and message layouts are raised over it, so every overlay ends above
        /// the cards. After that, gestures are disabled on the back card and enabled on the front.
        /// </summary>
        private void BringToFront(RatePhotoView rpv)
        {
            rpv.BringToFront();
            _progressView.BringToFront();
            _canvas.BringToFront();
            _controls.BringToFront();
            _undoButton.BringToFront();
            _comment.BringToFront();
            _tutorial.BringToFront();
            _messageLayout.BringToFront();
            if (_backView != null)
            {
                _backView.GestureRecognitionEnabled = false;
            }
            if (_frontView != null)
            {
                _frontView.GestureRecognitionEnabled = true;
            }
        }

        /// <summary>
        /// Raising the new back card first and then the front card leaves the front card above it.
        /// The info text follows the front card and is cleared when none remains.
        /// </summary>
        private void LoadNext()
        {
            _frontView = _backView;
            _backView = null;

            RatePhoto photo = ViewModel.GetNextPhoto();
            if (photo != null)
            {
                _backView = CreateRatePhotoView(photo);
                BringToFront(_backView);
            }

            if (_frontView != null)
            {
                BringToFront(_frontView);
                _infoText.Text = _frontView.InfoText;
            }
            else
            {
                _infoText.Text = string.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the paint handler attached in OnCreateView.
                _canvas.PaintSurface -= _canvas_PaintSurface;
            }
            base.Dispose(disposing);
        }

        public void Invalidate()
        {
            _canvas.Invalidate();
        }

        /// <summary>
        /// Scales view coordinates to canvas pixels, then divides by density. For a canvas 2160 px
        /// wide in a 1080 px wide view with density 2, x = 100 gives 2160 * 100 / 1080 / 2 = 100.
        /// </summary>
        public SKPoint ConvertToPixel(int x, int y)
        {
            float density = Resources.DisplayMetrics.Density;
            return new SKPoint((_canvas.CanvasSize.Width * x / _canvas.Width) / density, (_canvas.CanvasSize.Height * y / _canvas.Height) / density);
        }

        #endregion Methods
    }
}

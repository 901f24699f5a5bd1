/*
 * Builds a compound button from an inflated layout: a clickable button passed on to an ICommand, a
 * text and an image that cross-fade in a loop, an animation image that can replace both, and a
 * progress layer sized as a percentage of the background width. FadeShowText ends by calling
 * FadeShowImage, which ends by calling FadeShowText again, until Dispose clears _canAnimate. The
 * progress width depends on the background's laid-out width, so it is recomputed after measuring
 * as well as on every PercentageProgress change.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using Java.Lang;

namespace LorviNo.Droid.Common.Views
{
    [Register("lorvino.droid.common.views.ProgressButton")]
    public class ProgressButton : FrameLayout
    {
        private readonly long _animationDuration = 1000;
        /// <summary>
        /// Both end actions check this flag; once it is false, the running fade finishes but no new
        /// one starts.
        /// </summary>
        private bool _canAnimate = true;
        private RunnableActionWrapper _imageEnd;
        private RunnableActionWrapper _textEnd;

        private int _buttonImageDrawable;
        private int _percentageProgress;

        /// <summary>
        /// This constructor gets no attribute set, so no styled attributes are read.
        /// </summary>
        public ProgressButton(Context context) : base(context)
        {
            Initialize();
        }

        public ProgressButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        public ProgressButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        /// <summary>
        /// These injected views are null until Cheeseknife.Inject runs in Initialize, which each
        /// constructor calls first.
        /// </summary>
        [InjectView(Resource.Id.button)] 
        private AppCompatButton _button;

        [InjectView(Resource.Id.animation)] 
        private ImageView _animation;

        [InjectView(Resource.Id.image)] 
        private ImageView _image;

        [InjectView(Resource.Id.text)] 
        private TextView _text;

        [InjectView(Resource.Id.mainBackgroundLayout)] 
        private FrameLayout _mainBackgroundLayout;

        [InjectView(Resource.Id.progressBarLayout)] 
        private View _progressBarLayout;

        public bool AnimationVisible
        {
            get
            {
                return _animation.Visibility == ViewStates.Visible;
            }
            set
            {
                // Gone removes views from layout, so while the animation shows, the text and image
                // take no space.
                _animation.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                _text.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
                _image.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public string Text
        {
            get => _text.Text;
            set => _text.Text = value;
        }

        public int ButtonImage
        {
            get => _buttonImageDrawable;
            set
            {
                _buttonImageDrawable = value;
                // The same drawable resource goes to both image views.
                _image.SetImageResource(value);
                _animation.SetImageResource(value);
            }
        }

        public int PercentageProgress
        {
            get => _percentageProgress;
            set
            {
                _percentageProgress = value;
                UpdatePercentageProgress();
            }
        }

        public ICommand ButtonClick { get; set; }

        public Color BackgroundTintColor
        {
            set
            {
                // The tint goes to the progress layer, this view and the main background, so all
                // three match.
                _progressBarLayout.BackgroundTintList = ColorStateList.ValueOf(value);
                BackgroundTintList = ColorStateList.ValueOf(value);
                _mainBackgroundLayout.BackgroundTintList = ColorStateList.ValueOf(value);
            }
        }

        protected override async void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // After a 100 ms wait, UpdatePercentageProgress can read a background width set by
            // layout. With a width of 0 it would only hide the progress layer.
            await Task.Delay(100);
            UpdatePercentageProgress();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops the fade loop from rescheduling itself on a disposed view.
                _canAnimate = false;
            }
            base.Dispose(disposing);
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.merge_progress_button_layout, this);
            Cheeseknife.Inject(this);

            _button.Click += (sender, args) => { ButtonClick?.Execute(null); };
            // The image starts transparent, so the image fade-out in the first FadeShowText
            // changes nothing visible.
            _image.Alpha = 0;

            _imageEnd = new RunnableActionWrapper(() =>
            {
                if (_canAnimate)
                {
                    FadeShowText();
                }
            });

            _textEnd = new RunnableActionWrapper(() =>
            {
                if (_canAnimate)
                {
                    FadeShowImage();
                }
            });

            FadeShowText();
        }

        /// <summary>
        /// The image fade-in starts 750 ms into the 1000 ms text fade-out, so the two overlap for
        /// 250 ms, and the end action runs 1750 ms after the call.
        /// </summary>
        private void FadeShowImage()
        {
            // fade text out
            _text.Animate()
                 .Alpha(0)
                 .SetDuration(_animationDuration)
                 .Start();

            // fade image in
            _image.Animate()
                  .Alpha(1)
                  .SetDuration(_animationDuration)
                  .SetStartDelay((long)(_animationDuration * 0.75))
                  .WithEndAction(_imageEnd)
                  .Start();
        }

        /// <summary>
        /// This mirrors FadeShowImage; its end action, _textEnd, calls FadeShowImage and closes the
        /// loop.
        /// </summary>
        private void FadeShowText()
        {
            // fade image out
            _image.Animate()
                  .Alpha(0)
                  .SetDuration(_animationDuration)
                  .Start();

            // fade text in
            _text.Animate()
                 .Alpha(1)
                 .SetDuration(_animationDuration)
                 .SetStartDelay((long)(_animationDuration * 0.75))
                 .WithEndAction(_textEnd)
                 .Start();
        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
            var attrsArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ProgressButton, 0, 0);

            // Only index 0 of the ProgressButton styleable is acted on, read as an integer into
            // PercentageProgress with a default of 0; other indices are ignored.
            for (var i = 0; i < attrsArray.IndexCount; i++)
            {
                var attr = attrsArray.GetIndex(i);

                if (attr == 0)
                {
                    PercentageProgress = attrsArray.GetInteger(attr, 0);
                }
            }

            // Recycle returns the TypedArray to the system pool, so it must not be read
            // afterwards.
            attrsArray.Recycle();
        }

        private void ColorSet(int colorResourceId)
        {
            // Unlike BackgroundTintColor, this takes a color resource id and leaves the progress
            // layer's tint unchanged.
            BackgroundTintList = ContextCompat.GetColorStateList(Android.App.Application.Context, colorResourceId);
            _mainBackgroundLayout.BackgroundTintList = ContextCompat.GetColorStateList(Android.App.Application.Context, colorResourceId);
        }

        private void UpdatePercentageProgress()
        {
            // Zero or negative progress, or a background not yet laid out, hides the progress
            // layer instead of sizing it.
            if (_percentageProgress <= 0 || _mainBackgroundLayout.Width == 0)
            {
                _progressBarLayout.Visibility = ViewStates.Gone;
                return;
            }

            // For example, 40 percent of a 500 px background gives 200 px. A result of exactly 0
            // becomes 1 before it is truncated to int.
            var width = _percentageProgress / 100f * _mainBackgroundLayout.Width;
            var finalWidth = (int)(width.Equals(0f) ? 1 : width);

            // RequestLayout makes the new width take effect in the next layout pass.
            _progressBarLayout.LayoutParameters = new LayoutParams(finalWidth, LayoutParams.MatchParent);
            _progressBarLayout.Invalidate();
            _progressBarLayout.RequestLayout();
            _progressBarLayout.Visibility = ViewStates.Visible;
        }
    }
}

/*
 * A reminder banner that slides in from the right when attached to a window, shakes its inner
 * shape sideways without end while shown, and slides out when hidden. Each constructor inflates
 * and binds the child views, then builds the shake animator and the two slide animations.
 * Constructors that receive XML attributes then set the image and message from them. Attaching
 * starts the slide-in and the shake, setting any visibility other than Visible starts the
 * slide-out and ends the shake, and detaching cancels the shake.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;

namespace LorviNo.Droid.Common.Views
{
    [RegisterAttribute("lorvino.droid.common.views.LorviNoReminder")]
    public class LorviNoReminder : RelativeLayout
    {
        /// <summary>
        /// Milliseconds for one full shake cycle, -10 to 10 and back to -10 px.
        /// </summary>
        private const int DefaultAnimationDuration = 500;

        [InjectView(Resource.Id.textViewReminder)]
        private TextView _reminderTextView;

        [InjectView(Resource.Id.imageViewReminder)]
        private ImageView _reminderImageView;

        [InjectView(Resource.Id.relativeLayoutReminderShape)]
        private RelativeLayout _reminderShape;

        private ObjectAnimator _shapeObjectAnimator;

        private string _message;

        // animations
        private Animation _enterFromRight;
        private Animation _exitToRight;

        public LorviNoReminder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // The handle constructor initializes too, so a wrapper created from Java still has its
            // children and animators.
            Initialize();
        }

        public LorviNoReminder(Context context) : base(context)
        {
            Initialize();
        }

        public LorviNoReminder(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
            // Attributes are applied after Initialize because they write into the image and text
            // views, which are bound only there.
            ApplyAttributes(attrs);
        }

        public LorviNoReminder(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        public LorviNoReminder(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs,
            defStyleAttr, defStyleRes)
        {
            Initialize();
            ApplyAttributes(attrs);
        }

        public override ViewStates Visibility
        {
            get => base.Visibility;

            // Only hiding is animated. The banner is hidden before the slide-out starts, and the
            // endless wiggle is stopped.
            set
            {
                base.Visibility = value;
                if (value == ViewStates.Visible)
                {
                    return;
                }

                StartAnimation(_exitToRight);
                _shapeObjectAnimator.End();
            }
        }

        protected override void OnAttachedToWindow()
        {
            // The slide-in starts before base attach. FillBefore applies its start offset at once,
            // so the banner doesn't appear at full position first.
            StartAnimation(_enterFromRight);
            base.OnAttachedToWindow();
            _shapeObjectAnimator.Start();
        }

        protected override void OnDetachedFromWindow()
        {
            _shapeObjectAnimator?.Cancel();
            base.OnDetachedFromWindow();
        }

        private void Initialize()
        {
            // Inflates only into an empty layout, so children that already exist are not added a
            // second time.
            if (ChildCount == 0)
            {
                Inflate(Context, Resource.Layout.view_reminder, this);
            }
            // Binding must come after inflation, because the injected fields are looked up among
            // the inflated children.
            Cheeseknife.Inject(this, this);
            // Moves between -10 and 10 px and back; with infinite repeat this forms a continuous
            // shake.
            _shapeObjectAnimator = ObjectAnimator.OfFloat(_reminderShape,
                "translationX", -10f, 10f, -10f);
            // Animators are built in every constructor, because the Visibility setter and
            // OnAttachedToWindow call them without null checks.
            InitializeAnimator(_shapeObjectAnimator);
            InitializeTransitionAnimations();
        }

        private void InitializeTransitionAnimations()
        {
            _enterFromRight = AnimationUtils.LoadAnimation(Context, Resource.Animation.translate_from_right);
            _exitToRight = AnimationUtils.LoadAnimation(Context, Resource.Animation.translate_to_right);
            _enterFromRight.FillBefore = true;
        }

        private void ApplyAttributes(IAttributeSet attrs)
        {
            var typedArray = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.LorviNoReminder, 0, 0);
            // IndexCount counts only the attributes actually set in XML. GetIndex maps each one to
            // its styleable index, where 0 is the image and 1 the message, and any other index is
            // ignored.
            for (var i = 0; i < typedArray.IndexCount; i++)
            {
                var attr = typedArray.GetIndex(i);
                switch (attr)
                {
                    case 0:
                        var imageDrawable = typedArray.GetDrawable(attr);
                        _reminderImageView.SetImageDrawable(imageDrawable);
                        break;
                    case 1:
                        Message = typedArray.GetString(attr);
                        break;
                }
            }

            // Recycle hands the array back to the framework, so it must not be read after this
            // call.
            typedArray.Recycle();
        }

        public string Message
        {
            get => _message;

            set
            {
                _message = value;
                // The stored string and the shown text are set together, and the getter returns
                // the stored string, not the text view's content.
                _reminderTextView.Text = _message;
            }
        }

        private void InitializeAnimator(ObjectAnimator objectAnimator)
        {
            // A null animator is skipped, leaving no shake configured.
            if (objectAnimator == null) return;
            // With no end, the wiggle runs until End is called when the banner is hidden.
            objectAnimator.RepeatCount = ObjectAnimator.Infinite;
            objectAnimator.SetDuration(DefaultAnimationDuration);
        }
    }
}

// Stand-in for Mono.Android's Android.Animation and Android.Views.Animations namespaces:
// animators and view animations that land on their end values when started and tell their
// listeners, as a finished animation does; interpolators compute their curves.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    public abstract class Animator : Java.Lang.Object
    {
        private readonly List<IAnimatorListener> _listeners = new List<IAnimatorListener>();

        public bool IsRunning { get; protected set; }

        public bool IsStarted { get; protected set; }

        public long StartDelay { get; set; }

        public virtual long Duration { get; set; } = 300;

        public event EventHandler AnimationStart;

        public event EventHandler AnimationEnd;

        public event EventHandler AnimationCancel;

        public void AddListener(IAnimatorListener listener) => _listeners.Add(listener);

        public void RemoveListener(IAnimatorListener listener) => _listeners.Remove(listener);

        public void RemoveAllListeners() => _listeners.Clear();

        public virtual Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public virtual void SetInterpolator(ITimeInterpolator value)
        {
        }

        public virtual void SetTarget(Java.Lang.Object target)
        {
        }

        /// <summary>Runs to the end at once: start, the end values, end.</summary>
        public virtual void Start()
        {
            // Duration and StartDelay are ignored and IsRunning stays false, whereas on Android
            // the end listeners run only after the delay and duration have passed on later frames.
            IsStarted = true;
            foreach (var listener in _listeners.ToList())
            {
                listener.OnAnimationStart(this);
            }
            AnimationStart?.Invoke(this, EventArgs.Empty);
            Apply();
            IsStarted = false;
            foreach (var listener in _listeners.ToList())
            {
                listener.OnAnimationEnd(this);
            }
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void Apply()
        {
        }

        /// <summary>
        /// Only the cancel listeners are told here, even if nothing ran; Android cancels only a
        /// started animator and then also calls its end listeners.
        /// </summary>
        public virtual void Cancel()
        {
            foreach (var listener in _listeners.ToList())
            {
                listener.OnAnimationCancel(this);
            }
            AnimationCancel?.Invoke(this, EventArgs.Empty);
        }

        public virtual void End()
        {
        }

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationStart(Animator animation);

            void OnAnimationEnd(Animator animation);

            void OnAnimationCancel(Animator animation);

            void OnAnimationRepeat(Animator animation);
        }
    }

    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationStart(Animator animation)
        {
        }

        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationCancel(Animator animation)
        {
        }

        public virtual void OnAnimationRepeat(Animator animation)
        {
        }
    }

    public partial class ValueAnimator : Animator
    {
        private object[] _values = new object[0];
        private readonly List<IAnimatorUpdateListener> _updateListeners = new List<IAnimatorUpdateListener>();

        public object AnimatedValue { get; private set; }

        public float AnimatedFraction { get; private set; }

        public int RepeatCount { get; set; }

        public ValueAnimatorRepeatMode RepeatMode { get; set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { _values = values.Cast<object>().ToArray() };

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator { _values = values.Cast<object>().ToArray() };

        public void SetFloatValues(params float[] values) => _values = values.Cast<object>().ToArray();

        public void SetIntValues(params int[] values) => _values = values.Cast<object>().ToArray();

        public void AddUpdateListener(IAnimatorUpdateListener listener) => _updateListeners.Add(listener);

        public new ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// RepeatCount and RepeatMode are ignored: the last value is always set, where Android with
        /// Reverse and an odd repeat count ends on the first value.
        /// </summary>
        protected internal override void Apply()
        {
            AnimatedFraction = 1f;
            AnimatedValue = _values.LastOrDefault();
            ApplyValue(AnimatedValue);
            foreach (var listener in _updateListeners.ToList())
            {
                listener.OnAnimationUpdate(this);
            }
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        protected virtual void ApplyValue(object value)
        {
        }

        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }

    public enum ValueAnimatorRepeatMode
    {
        Restart = 1,
        Reverse = 2,
    }

    public class ObjectAnimator : ValueAnimator
    {
        private Java.Lang.Object _target;
        private string _property;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator { _target = target, _property = propertyName };
            animator.SetFloatValues(values);
            return animator;
        }

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var animator = new ObjectAnimator { _target = target, _property = propertyName };
            animator.SetIntValues(values);
            return animator;
        }

        public override void SetTarget(Java.Lang.Object target) => _target = target;

        public new ObjectAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// Only float values on a View and these eight property names are set; Android finds any
        /// setter by name, so int animators and other properties leave the target unchanged here.
        /// </summary>
        protected override void ApplyValue(object value)
        {
            if (_target is View view && value is float f)
            {
                switch (_property)
                {
                    case "alpha": view.Alpha = f; break;
                    case "translationX": view.TranslationX = f; break;
                    case "translationY": view.TranslationY = f; break;
                    case "scaleX": view.ScaleX = f; break;
                    case "scaleY": view.ScaleY = f; break;
                    case "rotation": view.Rotation = f; break;
                    case "x": view.SetX(f); break;
                    case "y": view.SetY(f); break;
                }
            }
        }
    }

    public class AnimatorSet : Animator
    {
        private readonly List<Animator> _animators = new List<Animator>();

        public void PlayTogether(params Animator[] items) => _animators.AddRange(items);

        public void PlaySequentially(params Animator[] items) => _animators.AddRange(items);

        public Builder Play(Animator anim)
        {
            _animators.Add(anim);
            return new Builder(this);
        }

        /// <summary>
        /// Children start one after another in the order added, each running to its end, so
        /// PlaySequentially, Before and After order nothing, unlike Android.
        /// </summary>
        protected internal override void Apply()
        {
            foreach (var animator in _animators)
            {
                animator.Start();
            }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AnimatorSet _set;

            internal Builder(AnimatorSet set)
            {
                _set = set;
            }

            public Builder With(Animator anim)
            {
                _set._animators.Add(anim);
                return this;
            }

            public Builder Before(Animator anim) => With(anim);

            public Builder After(Animator anim) => With(anim);
        }
    }

    public class ArgbEvaluator : Java.Lang.Object
    {
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    public class BaseInterpolator : Java.Lang.Object, IInterpolator
    {
        public virtual float GetInterpolation(float input) => input;
    }

    public class LinearInterpolator : BaseInterpolator
    {
    }

    public class AccelerateInterpolator : BaseInterpolator
    {
        public AccelerateInterpolator()
        {
        }

        public AccelerateInterpolator(float factor)
        {
        }

        /// <summary>
        /// The factor is ignored; Android with factor f gives input to the power 2f, e.g. 0.0625 at
        /// input 0.5 with factor 2, instead of 0.25.
        /// </summary>
        public override float GetInterpolation(float input) => input * input;
    }

    public class DecelerateInterpolator : BaseInterpolator
    {
        public DecelerateInterpolator()
        {
        }

        public DecelerateInterpolator(float factor)
        {
        }

        public override float GetInterpolation(float input) => 1 - (1 - input) * (1 - input);
    }

    public class AccelerateDecelerateInterpolator : BaseInterpolator
    {
        public override float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0 + 0.5);
    }

    /// <summary>
    /// Overshoot, Bounce and AnticipateOvershoot return the input unchanged here; Android's
    /// OvershootInterpolator with its default tension 2 gives 1.125 at input 0.5, not 0.5.
    /// </summary>
    public class OvershootInterpolator : BaseInterpolator
    {
        public OvershootInterpolator()
        {
        }

        public OvershootInterpolator(float tension)
        {
        }
    }

    public class BounceInterpolator : BaseInterpolator
    {
    }

    public class AnticipateOvershootInterpolator : BaseInterpolator
    {
    }

    public enum Dimension
    {
        Absolute = 0,
        RelativeToSelf = 1,
        RelativeToParent = 2,
    }

    /// <summary>A view animation: runs to its end when started and tells its listener.</summary>
    public abstract partial class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }

        public bool FillAfter { get; set; }

        public long StartOffset { get; set; }

        public int RepeatCount { get; set; }

        public RepeatMode RepeatMode { get; set; }

        public IInterpolator Interpolator { get; set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public event EventHandler<AnimationRepeatEventArgs> AnimationRepeat;

        private IAnimationListener _listener;

        public void SetAnimationListener(IAnimationListener listener) => _listener = listener;

        public void SetInterpolator(IInterpolator interpolator) => Interpolator = interpolator;

        public void Cancel()
        {
        }

        public void Reset()
        {
        }

        public void Start()
        {
        }

        internal void RunOn(View view)
        {
            _listener?.OnAnimationStart(this);
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            ApplyEnd(view);
            ApplyTransformation(1f, new Transformation());
            _listener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        protected internal virtual void ApplyEnd(View view)
        {
        }

        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationStart(Animation animation);

            void OnAnimationEnd(Animation animation);

            void OnAnimationRepeat(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationRepeatEventArgs : EventArgs
        {
            public AnimationRepeatEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }

    public enum RepeatMode
    {
        Restart = 1,
        Reverse = 2,
    }

    public class AlphaAnimation : Animation
    {
        private readonly float _to;

        public AlphaAnimation(float alphaFrom, float alphaTo)
        {
            _to = alphaTo;
        }

        /// <summary>
        /// With FillAfter the end alpha is written into the view's Alpha property; Android's view
        /// animations change only how the view is drawn, leaving Alpha as it was.
        /// </summary>
        protected internal override void ApplyEnd(View view)
        {
            if (FillAfter)
            {
                view.Alpha = _to;
            }
        }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
        }

        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
        {
        }
    }

    public class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY)
        {
        }

        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
        {
        }
    }

    public class RotateAnimation : Animation
    {
        public RotateAnimation(float fromDegrees, float toDegrees)
        {
        }

        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
        {
        }
    }

    public class AnimationSet : Animation
    {
        private readonly List<Animation> _animations = new List<Animation>();

        public AnimationSet(bool shareInterpolator)
        {
        }

        public void AddAnimation(Animation a) => _animations.Add(a);

        protected internal override void ApplyEnd(View view)
        {
            foreach (var animation in _animations)
            {
                animation.ApplyEnd(view);
            }
        }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// The resource id is ignored: every loaded animation keeps alpha at 1, and every loaded
        /// interpolator is linear.
        /// </summary>
        public static Animation LoadAnimation(Android.Content.Context context, int id) => new AlphaAnimation(1, 1);

        public static IInterpolator LoadInterpolator(Android.Content.Context context, int id) => new LinearInterpolator();
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    /// <summary>The soft keyboard: its state is kept, nothing is shown.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsAcceptingText { get; private set; }

        public bool IsActive => IsAcceptingText;

        public bool HideSoftInputFromWindow(IWindowToken windowToken, HideSoftInputFlags flags)
        {
            IsAcceptingText = false;
            return true;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            IsAcceptingText = true;
            return true;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsAcceptingText = !IsAcceptingText;
    }

    public class EditorInfo : Java.Lang.Object
    {
        public ImeAction ImeOptions { get; set; }

        public Android.Text.InputTypes InputType { get; set; }
    }
}

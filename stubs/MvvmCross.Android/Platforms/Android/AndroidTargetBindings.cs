// Stand-in for MvvmCross's Android target bindings (MvxAndroidTargetBinding,
// MvxTextViewTextTargetBinding and the built-in view bindings FillTargetFactories registers):
// Text (two-way on text views), Checked (two-way), Click and LongClick (run a command),
// Visibility (ViewStates or bool), Visible, Hidden, Enabled, TextColor, BackgroundColor,
// DrawableId and Drawable on image views.
using System;
using System.Windows.Input;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.UI;

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }

    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue> where TTarget : class
    {
        protected MvxAndroidTargetBinding(TTarget target) : base(target)
        {
        }
    }

    /// <summary>
    /// A text view's text; typing (any text change not made by the binding) updates the source.
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        private TextView _subscribed;

        public MvxTextViewTextTargetBinding(TextView target) : base(target)
        {
        }

        protected TextView TextView => Target as TextView;

        public override Type TargetType => typeof(string);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object toSet)
        {
            var textView = (TextView)target;
            var text = toSet as string ?? toSet?.ToString() ?? string.Empty;
            if (textView.Text != text)
            {
                textView.Text = text;
            }
        }

        public override void SubscribeToEvents()
        {
            var textView = TextView;
            if (textView == null || _subscribed != null)
            {
                return;
            }

            _subscribed = textView;
            textView.AfterTextChanged += OnAfterTextChanged;
        }

        private void OnAfterTextChanged(object sender, global::Android.Text.AfterTextChangedEventArgs args)
        {
            FireValueChanged(TextView?.Text);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed != null)
            {
                _subscribed.AfterTextChanged -= OnAfterTextChanged;
                _subscribed = null;
            }

            base.Dispose(isDisposing);
        }
    }

    public class MvxCompoundButtonCheckedTargetBinding : MvxAndroidTargetBinding
    {
        private CompoundButton _subscribed;

        public MvxCompoundButtonCheckedTargetBinding(CompoundButton target) : base(target)
        {
        }

        public override Type TargetType => typeof(bool);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            ((CompoundButton)target).Checked = (bool)MvxValueTypes.MakeSafe(value, typeof(bool));
        }

        public override void SubscribeToEvents()
        {
            if (!(Target is CompoundButton button) || _subscribed != null)
            {
                return;
            }

            _subscribed = button;
            button.CheckedChange += OnCheckedChange;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            FireValueChanged(args.IsChecked);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed != null)
            {
                _subscribed.CheckedChange -= OnCheckedChange;
                _subscribed = null;
            }

            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// A tap (or long tap) on the view runs the bound command when it can execute.
    /// </summary>
    public class MvxViewClickBinding : MvxAndroidTargetBinding
    {
        private readonly bool _longClick;
        private View _subscribed;
        private ICommand _command;

        public MvxViewClickBinding(View view, bool longClick = false) : base(view)
        {
            _longClick = longClick;
            _subscribed = view;
            if (longClick)
            {
                view.LongClick += OnLongClick;
            }
            else
            {
                view.Click += OnClick;
            }
        }

        public override Type TargetType => typeof(ICommand);

        protected override void SetValueImpl(object target, object value)
        {
            // This stub only stores the command. MvvmCross's click binding also follows the
            // command's CanExecuteChanged and sets the view's Enabled from CanExecute, disabling
            // the view when no command is bound. Here Enabled is never changed, and CanExecute is
            // checked only when a click arrives.
            _command = value as ICommand;
        }

        private void OnClick(object sender, EventArgs args)
        {
            Run();
        }

        private void OnLongClick(object sender, View.LongClickEventArgs args)
        {
            args.Handled = Run();
        }

        private bool Run()
        {
            var command = _command;
            if (command == null || !command.CanExecute(null))
            {
                return false;
            }

            command.Execute(null);
            return true;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed != null)
            {
                if (_longClick)
                {
                    _subscribed.LongClick -= OnLongClick;
                }
                else
                {
                    _subscribed.Click -= OnClick;
                }

                _subscribed = null;
            }

            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// Visibility from ViewStates, or from a bool (true shows, false is gone); "Visible" takes a
    /// bool the same way and "Hidden" the opposite way.
    /// </summary>
    public class MvxViewVisibilityBinding : MvxAndroidTargetBinding
    {
        private readonly bool _inverted;

        public MvxViewVisibilityBinding(View view, bool inverted = false) : base(view)
        {
            _inverted = inverted;
        }

        public override Type TargetType => typeof(ViewStates);

        protected override void SetValueImpl(object target, object value)
        {
            var view = (View)target;
            if (value is ViewStates states)
            {
                view.Visibility = states;
                return;
            }

            var visible = value is bool flag ? flag : value != null && !(value is string text && text.Length == 0) && !Equals(value, 0) && !Equals(value, 0L);
            if (value is string name && Enum.TryParse<ViewStates>(name, true, out var parsed))
            {
                view.Visibility = parsed;
                return;
            }

            view.Visibility = visible != _inverted ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    public class MvxViewColorBinding : MvxAndroidTargetBinding
    {
        private readonly Action<object, Color> _apply;

        public MvxViewColorBinding(object target, Action<object, Color> apply) : base(target)
        {
            _apply = apply;
        }

        public override Type TargetType => typeof(Color);

        protected override void SetValueImpl(object target, object value)
        {
            switch (value)
            {
                case Color color:
                    _apply(target, color);
                    break;
                case MvxColor mvxColor:
                    _apply(target, new Color(mvxColor.ARGB));
                    break;
                case int argb:
                    _apply(target, new Color(argb));
                    break;
                case long argbLong:
                    _apply(target, new Color(unchecked((int)argbLong)));
                    break;
                case string text when text.StartsWith("#", StringComparison.Ordinal):
                    _apply(target, Color.ParseColor(text));
                    break;
            }
        }
    }

    public class MvxImageViewDrawableTargetBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewDrawableTargetBinding(ImageView target) : base(target)
        {
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            var imageView = (ImageView)target;
            switch (value)
            {
                case Drawable drawable:
                    imageView.SetImageDrawable(drawable);
                    break;
                case Bitmap bitmap:
                    imageView.SetImageBitmap(bitmap);
                    break;
                case null:
                    imageView.SetImageDrawable(null);
                    break;
                default:
                    var id = Convert.ToInt32(value);
                    if (id == 0)
                    {
                        imageView.SetImageDrawable(null);
                    }
                    else
                    {
                        imageView.SetImageResource(id);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// The built-in Android target bindings, registered by MvxAndroidSetup.FillTargetFactories.
    /// </summary>
    public static class MvxAndroidBindingBuilder
    {
        public static void FillDefaultTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
            registry.RegisterCustomBindingFactory<CompoundButton>("Checked", view => new MvxCompoundButtonCheckedTargetBinding(view));
            registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view));
            registry.RegisterCustomBindingFactory<View>("LongClick", view => new MvxViewClickBinding(view, true));
            registry.RegisterCustomBindingFactory<View>("Visibility", view => new MvxViewVisibilityBinding(view));
            registry.RegisterCustomBindingFactory<View>("Visible", view => new MvxViewVisibilityBinding(view));
            registry.RegisterCustomBindingFactory<View>("Hidden", view => new MvxViewVisibilityBinding(view, true));
            registry.RegisterCustomBindingFactory<View>("BackgroundColor", view => new MvxViewColorBinding(view, (target, color) => ((View)target).SetBackgroundColor(color)));
            registry.RegisterCustomBindingFactory<TextView>("TextColor", view => new MvxViewColorBinding(view, (target, color) => ((TextView)target).SetTextColor(color)));
            registry.RegisterCustomBindingFactory<ImageView>("DrawableId", view => new MvxImageViewDrawableTargetBinding(view));
            registry.RegisterCustomBindingFactory<ImageView>("Drawable", view => new MvxImageViewDrawableTargetBinding(view));
            registry.RegisterCustomBindingFactory<ImageView>("Bitmap", view => new MvxImageViewDrawableTargetBinding(view));
        }
    }
}

namespace MvvmCross.Binding
{
    internal static class MvxDefaultTargetNames
    {
        /// <summary>
        /// The property a binding without For(...) sets: Checked on compound buttons, Click on
        /// other buttons, Text on text views, else DataContext.
        /// </summary>
        public static string For(object target)
        {
            switch (target)
            {
                case CompoundButton _:
                    return "Checked";
                case Button _:
                    return "Click";
                case TextView _:
                    return "Text";
                default:
                    return "DataContext";
            }
        }
    }

    internal static class MvxBindingSetup
    {
        private static MvxTargetBindingFactoryRegistry _fallbackRegistry;

        /// <summary>
        /// The registry used when no setup has registered one: the built-in Android bindings.
        /// </summary>
        public static IMvxTargetBindingFactoryRegistry FallbackRegistry
        {
            get
            {
                if (_fallbackRegistry == null)
                {
                    var registry = new MvxTargetBindingFactoryRegistry();
                    MvvmCross.Platforms.Android.Binding.Target.MvxAndroidBindingBuilder.FillDefaultTargetFactories(registry);
                    _fallbackRegistry = registry;
                }

                return _fallbackRegistry;
            }
        }
    }
}

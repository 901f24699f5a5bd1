/*
 * Composes an input field and a separate display field, whose values are exposed as InputValue,
 * DisplayValue, TextColor, Hint and Enabled. Text edits raise PropertyChanged for InputValue, and
 * the editor action clears focus. While attached to a window the view subscribes to two messenger
 * messages. ClearFocusMessage clears focus, and HideCommandMessage also blocks every property
 * setter until the view is attached again. Detaching unsubscribes both and nulls _token, which
 * stops ClearFocusAction from publishing the soft-input message.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LorviNo.Droid.Annotations;
using MvvmCross.Plugin.Messenger;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LorviNo.Core.Extensions;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Services;
using LorviNo.Droid.Extensions;

namespace LorviNo.Droid.Common.Views
{
    public class LorviNoWatchableEditText : RelativeLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// This is read in Initialize during the base constructor, so an override must not depend
        /// on fields set by a subclass constructor.
        /// </summary>
        protected virtual int _layoutId => Resource.Layout.LorviNoWatchableEditText;
        protected NotSelectableEditText _editTextInput;
        private EditText _editTextDisplay;
        private MvxSubscriptionToken _token;
        private MvxSubscriptionToken _tokenHiddeCommand;
        private Color _textColor;
        /// <summary>
        /// Once true, the public setters ignore writes. It is reset only on the next attach to a
        /// window.
        /// </summary>
        private bool _inputBlocked = false;

        protected LorviNoWatchableEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public LorviNoWatchableEditText(Context context) : base(context)
        {
            Initialize();
        }

        public LorviNoWatchableEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public LorviNoWatchableEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        private void Initialize()
        {
            if (ChildCount == 0)
            {
                // Inflates only when the layout has no children yet, so FindViewById finds any
                // existing children instead of a second copy.
                Inflate(Context, _layoutId, this);
            }

            _editTextInput = FindViewById<NotSelectableEditText>(Resource.Id.inputEditText);
            _editTextDisplay = FindViewById<EditText>(Resource.Id.outputEditText);
            ViewAttachedToWindow += OnViewAttachedToWindow;
            ViewDetachedFromWindow += OnViewDetachedFromWindow;
            // Only InputValue raises PropertyChanged. The other properties never notify.
            _editTextInput.TextChanged += (sender, args) => { OnPropertyChanged(nameof(InputValue)); };
            _editTextInput.EditorAction += (sender, args) => { ClearFocusAction(); };
        }

        private void OnViewDetachedFromWindow(object o, ViewDetachedFromWindowEventArgs viewDetachedFromWindowEventArgs)
        {
            ServicesLocation.Messenger.Unsubscribe<ClearFocusMessage>(_token);
            ServicesLocation.Messenger.Unsubscribe<HideCommandMessage>(_tokenHiddeCommand);
            _tokenHiddeCommand.Dispose();
            _token?.Dispose();
            // Nulling the token marks the view as unsubscribed, which ClearFocusAction checks
            // before publishing.
            _token = null;
        }

        private void OnViewAttachedToWindow(object o, ViewAttachedToWindowEventArgs viewAttachedToWindowEventArgs)
        {
            _inputBlocked = false;
            // The messenger holds handlers weakly by default, so the tokens are kept in fields to
            // keep the subscriptions alive while attached.
            _token = ServicesLocation.Messenger.Subscribe<ClearFocusMessage>(message => { ClearFocusAction(); });
            _tokenHiddeCommand = ServicesLocation.Messenger.Subscribe<HideCommandMessage>(ClearFocusAndBlockInput);
        }

        private void ClearFocusAndBlockInput(HideCommandMessage message)
        {
            // The flag is set before focus is cleared, so any writes triggered by losing focus are
            // already ignored.
            _inputBlocked = true;
            ClearFocusAction();
        }

        public void ClearFocusAction()
        {
            // Focus is cleared even while detached, but the soft-input message is published only
            // while the ClearFocusMessage subscription exists.
            _editTextInput?.ClearFocus();
            if (_token == null || _editTextInput == null)
                return;
            ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
        }

        #region Public Properties

        public string InputValue
        {
            get => _editTextInput.Text;
            set
            {
                // For example, after a HideCommandMessage an assignment of InputValue does nothing
                // until the view is attached again. Reads still return the current text.
                if (_inputBlocked)
                    return;
                _editTextInput.Text = value;
            }
        }

        public Color TextColor
        {
            get => _textColor;
            set
            {
                if (_inputBlocked)
                    return;
                _textColor = value;
                _editTextDisplay.SetTextColor(_textColor);
            }
        }

        public string DisplayValue
        {
            get => _editTextDisplay.Text;
            set
            {
                if (_inputBlocked)
                    return;
                _editTextDisplay.Text = value;
            }
        }

        public string Hint
        {
            get => _editTextDisplay.Hint;
            set
            {
                if (_inputBlocked)
                    return;
                _editTextDisplay.Hint = value;
            }
        }

        public override bool Enabled
        {
            get => _editTextInput.Enabled;
            set
            {
                if (_inputBlocked)
                    return;
                _editTextInput.Enabled = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Public Properties
    }
}

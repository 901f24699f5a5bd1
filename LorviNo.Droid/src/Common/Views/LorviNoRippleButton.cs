/*
 * Coloured button that inflates its own layout, tints its background from a colour resource id and
 * routes taps by state. Disabled taps run DisabledClickCommand, taps while loading are dropped,
 * and all others run ClickCommand. The disabled look uses alpha 0.4 against 1, with the same tint
 * either way. SetupColorAsDisabled changes only that look, not the routing. While IsLoading is set
 * the text is cleared, and it is restored from ItemTitle afterwards.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Input;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.Properties;

using AndroidColor = Android.Graphics.Color;

namespace LorviNo.Droid.Common.Views
{
	[Android.Runtime.Register("LorviNo.Droid.Common.Views.LorviNoRippleButton")]
	public class LorviNoRippleButton : FrameLayout, INotifyPropertyChanged
	{
		#region Controls

		[InjectView(Resource.Id.cornered_background)]
		private FrameLayout _corneredBackground;

		[InjectView(Resource.Id.corneredButton)]
		private CorneredButton _corneredButton;

		#endregion

		private int _buttonColor;
		private bool _disabled;
		private bool _isLoading;
		private string _itemTitle;

		public LorviNoRippleButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public LorviNoRippleButton(Context context) : base(context)
		{
			Initialize();
		}

		public LorviNoRippleButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
			ApplyAttributes(attrs);
		}

		public LorviNoRippleButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
			defStyleAttr)
		{
			Initialize();
			ApplyAttributes(attrs);
		} 

		public string ItemTitle
		{
			get => _itemTitle;
			set
			{
				_itemTitle = value;
				// All caps is turned off so the title keeps its own casing.
				_corneredButton.SetAllCaps(false);
				_corneredButton.Text = _itemTitle;
			}
		}

		/// <summary>
		/// Reads and writes the button text directly, bypassing _itemTitle, so a later IsLoading
		/// change restores _itemTitle, not this value.
		/// </summary>
		public string Text
		{
			get => _corneredButton.Text;
			set => _corneredButton.Text = value;
		}
		
		public bool Disabled
		{
			get => _disabled;
			set
			{
				_disabled = value;
				SetButtonState();
			}
		}

		/// <summary>
		/// Write-only. It changes colours and alpha without touching _disabled or Enabled, so taps
		/// still route by the real Disabled value.
		/// </summary>
		public bool SetupColorAsDisabled
		{
			set => SetupDisabledColor(value);
		}

		public bool IsLoading
		{
			get => _isLoading;
			set
			{
				_isLoading = value;
				SetupVisibility();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// ColorId
		/// </summary>
		public int ButtonColor
		{
			get => _buttonColor;
			// The value is a colour resource id, not a colour. Text is reset to white with it, and
			// alpha is left as it is.
			set
			{
				_buttonColor = value;
				_corneredBackground.BackgroundTintList =
					ContextCompat.GetColorStateList(Android.App.Application.Context, _buttonColor);
				_corneredButton.SetTextColor(ContextCompat.GetColorStateList(Android.App.Application.Context,
					Resource.Color.textColorWhite));
			}
		}

		public ICommand ClickCommand { get; set; }
		public ICommand DisabledClickCommand { get; set; }

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		private void Initialize()
		{
			Inflate(Context, Resource.Layout.LorviNoRippleButtonLayout, this);
			Cheeseknife.Inject(this, this);
			SetupVisibility();
		}

		[InjectOnClick(Resource.Id.corneredButton)]
		private void CorneredButtonOnClick(object sender, EventArgs eventArgs)
		{
			// Checked before loading, so a button that is both disabled and loading still runs
			// DisabledClickCommand. Setting Enabled on this layout does not disable the inner
			// button, so its taps keep arriving here.
			if (_disabled)
			{
				DisabledClickCommand?.Execute(null);
				return;
			}

			if (_isLoading)
			{
				return;
			}

			ClickCommand?.Execute(null);
		}

        #region Apply Attributes

        private void ApplyAttributes(IAttributeSet attrs)
        {
            TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.LorviNoRippleButton, 0, 0);
            for (int i = 0; i < a.IndexCount; i++)
            {
                int attr = a.GetIndex(i);

                switch (attr)
                {
                    case Resource.Styleable.LorviNoRippleButton_Disabled:
                        // Stores the flag only; colours, alpha and Enabled are applied when
                        // Disabled or SetupColorAsDisabled is next set.
                        _disabled = a.GetBoolean(attr, false);
                        break;
                    case Resource.Styleable.LorviNoRippleButton_ItemTitle:
                        // Goes through the property so all caps is turned off too.
                        ItemTitle = a.GetString(attr);
                        break;
                }
            }

            a.Recycle();
        }

        #endregion

        private void SetupVisibility()
		{
			_corneredButton.Text = _isLoading ? string.Empty : _itemTitle;
		}

		private void SetButtonState()
		{
			this.Enabled = !_disabled;
			SetupDisabledColor(_disabled);
		}

		private void SetupDisabledColor(bool disabled)
		{
			if (disabled)
			{
				_corneredBackground.BackgroundTintList =
					ContextCompat.GetColorStateList(Android.App.Application.Context,
					ButtonColor != 0 ? ButtonColor : Resource.Color.divider);
				_corneredButton.SetTextColor(ContextCompat.GetColorStateList(Android.App.Application.Context,
					Resource.Color.textColorWhite));
				Alpha = .4f;
			}
			else
			{
				_corneredBackground.BackgroundTintList =
					ContextCompat.GetColorStateList(Android.App.Application.Context,
						ButtonColor != 0 ? ButtonColor : Resource.Color.divider);
				_corneredButton.SetTextColor(ContextCompat.GetColorStateList(Android.App.Application.Context,
					Resource.Color.textColorWhite));
				Alpha = 1f;
			}
		}
	}
}

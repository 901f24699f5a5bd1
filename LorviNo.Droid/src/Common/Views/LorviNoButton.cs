/*
 * Selectable slanted-edge button that inflates its own layout, binds child views with Cheeseknife,
 * and shows selection by changing the width of an inner layout. A user tap can only select it.
 * Selecting raises PropertyChanged, animates the inner width and then runs ClickCommand. Disabled,
 * IsSummary, IsLoading and Selectable gate taps and set the text and background colours. Sizes are
 * captured shortly after attach in SetButtonState, and only after that does a selection change
 * animate; detaching turns animation off until the next attach.
 */
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Input;
using LorviNo.Core.Properties;

namespace LorviNo.Droid.Common.Views
{
	/// <summary>
	/// Register fixes the Java class name, so layout XML refers to this view as
	/// lorvino.droid.common.views.LorviNoButton.
	/// </summary>
	[Register("lorvino.droid.common.views.LorviNoButton")]
	public class LorviNoButton : FrameLayout, INotifyPropertyChanged
	{
		#region Dp Converseions

		/// <summary>
		/// Gap in dp taken off the button width; Initialize converts it once to _leftPaddingPx.
		/// </summary>
		private const int LeftPaddingDp = 20;

		#endregion

        #region Controls

        [InjectView(Resource.Id.backgroundSliceColorLayout)]
		private View _backgroundSliceColorLayout;

		[InjectView(Resource.Id.corneredButton)]
		private CorneredButton _corneredButton;

		[InjectView(Resource.Id.changingSizeLayout)]
		private FrameLayout _changingSizeLayout;

		[InjectView(Resource.Id.progressBar)]
		private ProgressBar _progressBar;

		#endregion

		private bool _isDestructive;
		/// <summary>
		/// Full (unselected) inner width, recomputed on every attach from Width minus the padding.
		/// </summary>
		private int _startingWidth;
		/// <summary>
		/// Taken from the inner layout only while still 0, so the first non-zero height read is
		/// kept for every later layout change.
		/// </summary>
		private int _startingHeight;
		private bool _buttonSelected;
		private bool _disabled;
		private bool _selectable;
		private int _leftPaddingPx;
		private string _itemTitle;
		/// <summary>
		/// Becomes true once SetButtonState has measured sizes. Until then a ButtonSelected change
		/// updates the field but does not animate, because the widths would still be 0.
		/// </summary>
		private bool _isClickInitialized;
		private bool _isLoading;
        private bool _isSummary;

        public LorviNoButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public LorviNoButton(Context context) : base(context)
		{
			Initialize();
		}

		public LorviNoButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
			ApplyAttributes(attrs);
		}

		public LorviNoButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Initialize();
			ApplyAttributes(attrs);
		}

		private void Initialize()
		{
			Inflate(Context, Resource.Layout.LorviNoButtonLayout, this);
			Cheeseknife.Inject(this, this);

            DisplayMetrics displayMetrics = Android.App.Application.Context.Resources.DisplayMetrics;
            // Uses horizontal physical dpi over 160. Example: at Xdpi 320, 20 dp gives
            // Math.Round(20 * 2) = 40 px.
            _leftPaddingPx = (int)Math.Round(LeftPaddingDp * (displayMetrics.Xdpi / 160f));
            _corneredButton.Click += (sender, args) =>
            {
                CorneredButtonOnClick(true);
            };
            

            _backgroundSliceColorLayout.SetBackgroundResource(Resource.Drawable.custom_slanted_edge_background_disabled);

            // Initialize runs before ApplyAttributes, so _itemTitle is still null here; the title
            // attribute later writes the button text itself.
            SetupVisibility();
            // _selectable is still false at this point, so the setter ignores this and the field
            // keeps its default.
            ButtonSelected = false;
		}

		#region IsClicked

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
            SetButtonState();
        }

		protected override void OnDetachedFromWindow()
		{
			// Stops selection changes from animating while detached; the next attach measures
			// again before enabling animation.
			_isClickInitialized = false;
			base.OnDetachedFromWindow();
		}

		/// <summary>
		/// Shared entry point: true for a real tap, false when the ButtonSelected setter asks for
		/// the animation. Both paths pass the loading, disabled, not-selectable and summary guards,
		/// so in those states neither tap selection nor the animation happens.
		/// </summary>
		private void CorneredButtonOnClick(bool isClicked = false)
		{
			if (_isLoading)
			{
				return;
			}

			if(_disabled)
			{
				return;
			}

			if(!_selectable)
			{
				return;
			}

			if(_isSummary)
			{
				return;
			}

			// A tap never deselects. Setting ButtonSelected re-enters this method with false to
			// animate (once sizes are known), and ClickCommand runs after that.
			if (isClicked)
			{
				if (_buttonSelected)
				{
					return;
				}

				ButtonSelected = !ButtonSelected;
				ClickCommand?.Execute(null);
			}
			else
			{
				AnimateButtonClick();
			}
		}

		private async void SetButtonState()
		{
			// Width reads 0 before layout, so sizes are read after a short wait. Because the
			// method is async void, OnAttachedToWindow returns before any of this runs.
			await System.Threading.Tasks.Task.Delay(100);
			// Example: Width 400 px with 40 px padding gives a full inner width of 360.
			_startingWidth = Width - _leftPaddingPx;
			if (_startingHeight == 0)
			{
				_startingHeight = _changingSizeLayout.Height;
			}

			// Selected is drawn as a collapsed inner layout (width 0), and unselected as full
			// width.
			int width = ButtonSelected ? 0 : _startingWidth;

			if (ButtonSelected)
			{
				_corneredButton.SetTextColor(Android.Graphics.Color.White);
			}
			else
			{
				// Disabled text is gray unless the button is in summary mode.
				_corneredButton.SetTextColor((_disabled && !IsSummary) ? Android.Graphics.Color.LightGray : Android.Graphics.Color.Black);
			}

			FrameLayout.LayoutParams parms = new FrameLayout.LayoutParams(width, _startingHeight)
			{
				Gravity = GravityFlags.End,
				BottomMargin = 0,
				TopMargin = 0
			};
			_changingSizeLayout.LayoutParameters = parms;

			_isClickInitialized = true;
		}

		public void AnimateButtonClick(long duration = 500)
		{
			// Runs after the setter has already flipped ButtonSelected, so becoming selected
			// animates _startingWidth down to 0, and becoming unselected animates 0 up to
			// _startingWidth.
			var endWidth = !ButtonSelected ? _startingWidth : 0;
			var startWidth = !ButtonSelected ? 0 : _startingWidth;

			var valueAnimator = ValueAnimator.OfInt(startWidth, endWidth);
			valueAnimator.SetDuration(duration);
			valueAnimator.Update += (s, arg) =>
			{
				FrameLayout.LayoutParams parms = new FrameLayout.LayoutParams((int)arg.Animation.AnimatedValue, _startingHeight)
				{
					Gravity = GravityFlags.End,
					BottomMargin = 0,
					TopMargin = 0
				};
				_changingSizeLayout.LayoutParameters = parms; 
				
				// Text colour swaps at the halfway point. Example with _startingWidth 360: when
				// deselecting, text turns black once the width passes 180; when selecting, it
				// turns white once the width drops below 180. Disabled buttons keep their colour
				// unless in summary mode.
				if(endWidth > 0)
				{
					if ((int)arg.Animation.AnimatedValue > endWidth / 2 && (IsSummary || (!_disabled)))
					{
						_corneredButton.SetTextColor(Android.Graphics.Color.Black);
					}
				}
				else
				{
					if ((int)arg.Animation.AnimatedValue < startWidth / 2)
					{
						if (IsSummary || (!_disabled))
						{
							_corneredButton.SetTextColor(Android.Graphics.Color.White);
						}
					}
				}				
			};

			valueAnimator.Start();
		}
        #endregion

        #region Apply Attributes

        private void ApplyAttributes(IAttributeSet attrs)
		{
			// IndexCount/GetIndex visit only the attributes actually set in the XML, and the
			// TypedArray is recycled when done.
			TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.LorviNoButton, 0, 0);
			for (int i = 0; i < a.IndexCount; i++)
			{
				int attr = a.GetIndex(i);

				switch (attr)
				{
					// Writes the field and text directly, without raising PropertyChanged.
					case Resource.Styleable.LorviNoButton_ItemTitle:
						_itemTitle = a.GetString(attr);
						_corneredButton.Text = _itemTitle;
						break;
					case Resource.Styleable.LorviNoButton_Selectable:
						// Goes through the property so the inner button's click animation is
						// switched with it.
						Selectable = a.GetBoolean(attr, false);
						break;
					case Resource.Styleable.LorviNoButton_isDestructive:
						_isDestructive = a.GetBoolean(attr, false);
						// Replaces the disabled background set in Initialize; destructive buttons
						// get the red-edged variant.
						_backgroundSliceColorLayout.SetBackgroundResource(_isDestructive ? Resource.Drawable.custom_slanted_edge_background_leftred : Resource.Drawable.custom_slanted_edge_background);
						break;
				}
			}

			a.Recycle();
        }
        #endregion

        #region Disabled Handling

        private void DisableChanged()
		{
			// Summary mode is drawn as enabled even when disabled.
			if (!_disabled || IsSummary) 
			{
				if (ButtonSelected)
				{
					_corneredButton.SetTextColor(Android.Graphics.Color.White);
				}
				else
				{
					_corneredButton.SetTextColor(Android.Graphics.Color.Black);
                }

                _backgroundSliceColorLayout.SetBackgroundResource(_isDestructive ? Resource.Drawable.custom_slanted_edge_background_leftred : Resource.Drawable.custom_slanted_edge_background);

                // Re-applies the inner width that matches the current selection.
                FrameLayout.LayoutParams parms = new FrameLayout.LayoutParams(ButtonSelected ? 0 : _startingWidth, _startingHeight)
                {
                    Gravity = GravityFlags.End,
                    BottomMargin = 0,
                    TopMargin = 0
                };
                _changingSizeLayout.LayoutParameters = parms;

            }
			else
			{
				// Only background and text change here; the inner width stays as it was.
				_backgroundSliceColorLayout.SetBackgroundResource(Resource.Drawable.custom_slanted_edge_background_disabled);
				_corneredButton.SetTextColor(Android.Graphics.Color.LightGray);
			}
		}

        private void SummaryChanged()
        {
            // Only entering summary mode while selected changes anything: the inner layout
            // collapses, the normal background returns and the text turns black. Leaving summary
            // mode keeps the current look.
            if(IsSummary)
            {
                if(ButtonSelected)
                {
                    _backgroundSliceColorLayout.SetBackgroundResource(_isDestructive ? Resource.Drawable.custom_slanted_edge_background_leftred : Resource.Drawable.custom_slanted_edge_background);
                    _corneredButton.SetTextColor(Android.Graphics.Color.Black);
                    FrameLayout.LayoutParams parms = new FrameLayout.LayoutParams(0, _startingHeight)
                    {
                        Gravity = GravityFlags.End,
                        BottomMargin = 0,
                        TopMargin = 0
                    };
                    _changingSizeLayout.LayoutParameters = parms;
                }
            }
        }
        #endregion

        public bool ButtonSelected
		{
			get
			{
				return _buttonSelected;
			}
			set
			{
				// Ignored while not selectable, and setting the current value raises nothing.
				if(!_selectable)
				{
					return;
				}

				if (_buttonSelected == value)
				{
					return;
				}

				_buttonSelected = value;
				OnPropertyChanged();
				// Before sizes are known, the new value shows only when SetButtonState reads it
				// after attach.
				if (_isClickInitialized)
				{
					CorneredButtonOnClick(false);
				}
			}
		}

		public string ItemTitle
		{
			get => _itemTitle;
			set
			{
				_itemTitle = value;
				_corneredButton.Text = _itemTitle;
				OnPropertyChanged();
			}
		}
		
        public ICommand ClickCommand { get; set; }

		public bool Selectable
		{
			get => _selectable;
			set
			{
				_selectable = value;
				SetSelectable();
				OnPropertyChanged();
			}
		}

		private void SetSelectable()
		{
			_corneredButton.SetClickAnimation(Selectable);
		}

		public bool Disabled
		{
			get => _disabled;
			set
			{
                // While IsSummary is true, Disabled cannot change; the value held before entering
                // summary stays.
                if(IsSummary)
                {
                    return;
                }
				if (value == _disabled)
				{
					return;
				}
				_disabled = value;
				DisableChanged();
				OnPropertyChanged();
			}
		}

        public bool IsSummary
        {
            get => _isSummary;
            set
            {
                if(value == _isSummary)
                {
                    return;
                }
                _isSummary = value;
                SummaryChanged();
                OnPropertyChanged();
            }
        }

        public bool IsLoading
		{
			get => _isLoading;
			set
			{
				// No equality check: every set re-applies visibility and raises PropertyChanged.
				_isLoading = value;
				SetupVisibility();
				OnPropertyChanged();
			}
		}

		private void SetupVisibility()
		{
			// While loading, the progress bar shows and the text is cleared; clearing the flag
			// puts _itemTitle back.
			_progressBar.Visibility = _isLoading ? ViewStates.Visible : ViewStates.Gone;
			_corneredButton.Text = _isLoading ? string.Empty : _itemTitle;
		}

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

        #endregion
    }
}

/*
 * Sizes a child bar to a percentage of this layout's width. The PercentageProgress setter stores
 * the value and resizes the bar at once. OnSizeChanged posts the same resize whenever the width
 * changes, which applies values set from XML once layout has given a width. A negative value hides
 * the bar.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;

namespace LorviNo.Droid.Common.Views
{
    [Android.Runtime.Register("lorvino.droid.common.views.ProgressViewLayout")]
    public class ProgressViewLayout : LinearLayout
	{

		#region Controls
		
		private View _progressBar;
		
		#endregion

		private int _percentageProgress;

		public ProgressViewLayout(Context context) : base(context)
		{
			Initialize();
		}

		public ProgressViewLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
			ApplyAttributes(attrs);
		}

		public ProgressViewLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
			ApplyAttributes(attrs);
		}
		
		private void Initialize()
		{
			Inflate(Context, Resource.Layout.ProgressViewLayout, this);			
			
			// The bar is looked up by id from the inflated layout. ApplyAttributes must run after
			// this because the setter writes to the bar.
			_progressBar  = FindViewById<View>(Resource.Id.progress_bar);
		}

		private void ApplyAttributes(IAttributeSet attrs)
		{
			TypedArray a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ProgressViewLayout, 0, 0);
			for (int i = 0; i < a.IndexCount; i++)
			{
				int attr = a.GetIndex(i);
				switch (attr)
				{
					case Resource.Styleable.ProgressViewLayout_PercentageProgress:
						// The default 0 is not used, since only attributes present in XML are
						// visited.
						PercentageProgress = a.GetInteger(attr, 0);
						break;
				}
			}

			a.Recycle();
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
		
		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);
			if (w != oldw)
			{
				// Post runs the resize after the current layout step rather than inside
				// OnSizeChanged. A height-only change skips it.
				Post(UpdatePercentageProgress);
			}
		}

		private void UpdatePercentageProgress()
		{
			// Before layout Width is 0, so a value from XML hides the bar until OnSizeChanged
			// applies it again after layout.
			if (_percentageProgress < 0 || Width == 0)
			{
				_progressBar.Visibility = ViewStates.Gone;
				return;
			}

			// Above 95 the bar switches to the blue drawable. Nothing here switches it back.
			if(_percentageProgress > 95)
			{
				_progressBar.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.blue_progress_bar);
			}

			// For example, 50% of a 300 px width gives 150 px. Values above 100 exceed Width.
			float ratio = (float)_percentageProgress / 100;
			float width = ratio * Width;
			// 0% still draws a 1 px sliver.
			var finalWidth = (int)(width.Equals(0) ? 1 : width);

			// The height fills this layout, and only the width follows the percentage.
			_progressBar.LayoutParameters = new LinearLayout.LayoutParams(finalWidth, LayoutParams.MatchParent);
			_progressBar.Invalidate();
			_progressBar.RequestLayout();

			// Setting Visible restores a bar hidden earlier by a negative value or a zero width.
			_progressBar.Visibility = ViewStates.Visible;
		}
	}
}

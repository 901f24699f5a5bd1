/*
 * Texture view that, once given a width:height ratio, shrinks its measured size to keep that ratio
 * inside the space its parent offers. SetAspectRatio stores the ratio and requests a new layout,
 * so OnMeasure runs again with the new ratio.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace LorviNo.Droid.Common.Views
{
	public class AutoFitTextureView : TextureView
	{
		/// <summary>
		/// Ratio terms. Zero is accepted and is the starting value, and while either term is 0
		/// OnMeasure uses the parent's sizes unchanged.
		/// </summary>
		private int _ratioWidth;
		private int _ratioHeight;

		public AutoFitTextureView(Context context) : base(context)
		{
			
		}

		public AutoFitTextureView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public AutoFitTextureView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
			defStyleAttr)
		{
		}

		public AutoFitTextureView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
			context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected AutoFitTextureView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public void SetAspectRatio(int width, int height)
		{
			if (width < 0 || height < 0)
			{
				throw new IllegalArgumentException("Size cannot be negative.");
			}

			_ratioWidth = width;
			_ratioHeight = height;

			RequestLayout();
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

			int width = MeasureSpec.GetSize(widthMeasureSpec);
			int height = MeasureSpec.GetSize(heightMeasureSpec);
			if (_ratioWidth == 0 || _ratioHeight == 0)
			{
				SetMeasuredDimension(width, height);
			}
			else
			{
				// Keeps whichever side limits the fit, and integer division truncates. Example:
				// with ratio 4:3 and 1080x1920 offered, 1080 < 1920*4/3 = 2560, so the view
				// measures 1080x810.
				if (width < height * _ratioWidth / _ratioHeight)
				{
					SetMeasuredDimension(width, width * _ratioHeight / _ratioWidth);
				}
				else
				{
					SetMeasuredDimension(height * _ratioWidth / _ratioHeight, height);
				}
			}
		}
	}
}

/*
 * Draws a vertical achievement ladder. Each item gets a coloured circle with an icon down the left
 * edge and text beside it, and a track runs between the circles; the segment between the first two
 * circles is filled with a colour gradient up to ProgressPercentage. An avatar marker with shadow,
 * pointer and white ring sits at that progress point, and its centre Y is published through
 * AvatarCircleCreated. Height grows with the item count. OnDraw records circle centres that
 * OnTouchEvent later uses to turn a tap into an item for ItemClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using MvvmCross.Binding.Extensions;
using LorviNo.Core.Models.Menu;
using LorviNo.Droid.Common.Utilities;
using LorviNo.Droid.Extensions.Views;
using Math = System.Math;

namespace LorviNo.Droid.Common.Views
{
	[Register("lorvino.droid.common.views.AchievementsProgressView")]
	public class AchievementsProgressView : View
	{
		/// <summary>
		/// These sizes are in dp and are converted to pixels in Initialize, except
		/// DefaultShadowRadius, which DrawAvatarTriangle also uses directly as a gradient radius.
		/// </summary>
		const int TitleSizeDp = 14;
		const int SubtitleSizeDp = 22;
		const int CircleRadiusDp = 35;
		const int DefaultShadowRadius = 16;
		const int DefaultStrokeWidthDp = 8;
		const int DefaultRingWidthDp = 4;
		
		private static readonly Color DefaultGrayColor = new Color(236, 236, 236);

		bool _fireClick;

		private int _measuredWidth;
		private IEnumerable _progressItems;
		private Bitmap _avatarBitmap;
		private string _avatarUrl;
		private int _titleSizePx;
		private double _avatarIndicatorHeightPx;
		private int _subtitleSizePx;
		private int _circleRadiusPx;
		private int _defaultStrokeWidthPx;
		private int _defaultRingWidthPx;
		private int _defaultShadowRadiusPx;

		private Paint _titlePaint;
		private Paint _subtitlePaint;
		private Paint _firstTitlePaint;
		private FrameLayout _circleAvatarView;

		public AchievementsProgressView(Context context) : this(context, null)
		{
			Initialize();
		}

		/// <summary>
		/// Circle centres in drawing order, rebuilt on every OnDraw and read by DrawItemBitmap and
		/// OnTouchEvent, so taps resolve only after a first draw.
		/// </summary>
		private readonly List<Tuple<int, int>> _circleCenters = new List<Tuple<int, int>>();
		private int _progressPercentage = 50;
		private bool _drawsAvatarCircle = true;

		public AchievementsProgressView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		private void Initialize()
		{
			_titleSizePx = ConvertToPx(TitleSizeDp);
			_subtitleSizePx = ConvertToPx(SubtitleSizeDp);
			// CircleAvatarView is still unassigned while the constructors run, so the radius comes
			// from the 35 dp constant here.
			_circleRadiusPx = CircleAvatarView?.Height ?? ConvertToPx(CircleRadiusDp);
			_defaultStrokeWidthPx = ConvertToPx(DefaultStrokeWidthDp);
			_defaultRingWidthPx = ConvertToPx(DefaultRingWidthDp);
			_defaultShadowRadiusPx = ConvertToPx(DefaultShadowRadius);

			_avatarIndicatorHeightPx = _circleRadiusPx * 2;
			
			_titlePaint = new Paint
			{
				Color = Color.Gray,
				TextSize = _titleSizePx,
				AntiAlias = true
			};

			_subtitlePaint = new Paint
			{
				Color = Color.Black,
				TextSize = _subtitleSizePx,
				AntiAlias = true
			};

			_firstTitlePaint = new Paint
			{
				Color = Color.Black,
				TextSize = _subtitleSizePx,
				AntiAlias = true,
				FakeBoldText = true
			};
		}

		/// <summary>
		/// Scales by the horizontal physical dpi over the 160 dpi baseline; for example, 35 dp at
		/// 320 dpi gives round(35 × 2) = 70 px.
		/// </summary>
		private static int ConvertToPx(int sizeDp)
		{
			var displayMetrics = Application.Context.Resources.DisplayMetrics;
			return (int) Math.Round(sizeDp * (displayMetrics.Xdpi / (int) DisplayMetricsDensity.Default));
		}

		public FrameLayout CircleAvatarView
		{
			get => _circleAvatarView;
			set
			{
				_circleAvatarView = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Values outside 0–100 are ignored and the previous percentage stays.
		/// </summary>
		public int ProgressPercentage
		{
			get => _progressPercentage;
			set
			{
				if (value < 0 || value > 100) return;
				_progressPercentage = value;
				Invalidate();
			}
		}

		public int NumberOfLevels => ProgressItems?.Count() ?? 0;

		public IEnumerable ProgressItems
		{
			get => _progressItems;
			set
			{
				_progressItems = value;
				// Removing before adding leaves a single subscription when the same collection is
				// assigned again.
				if (_progressItems is ObservableCollection<AchievementProgressItem> observableCollection)
				{
					observableCollection.CollectionChanged -= ObservableCollectionOnCollectionChanged;
					observableCollection.CollectionChanged += ObservableCollectionOnCollectionChanged;
				}
				Invalidate();
			}
		}

		public ICommand ItemClick { get; set; }

		/// <summary>
		/// Each row is five radii tall: a two-radius circle plus a three-radius gap before the next
		/// circle.
		/// </summary>
		private int ItemHeight => _circleRadiusPx * 5;

		/// <summary>
		/// A layout pass is requested too, because the measured height depends on the item count.
		/// </summary>
		private void ObservableCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			RequestLayout();
			Invalidate();
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			// The progress segment reads the colours of items 0 and 1, so nothing is drawn with
			// fewer than two items.
			if (NumberOfLevels < 2)
			{
				return;
			}

			// Order matters: gray track first, then each circle, which records its centre before
			// DrawItemBitmap reads it, then the progress segment and the avatar on top.
			_circleCenters.Clear();
			DrawDefaultLine(canvas);
			GetCirclePaint(Color.Black);

			for (int l = 0; l < NumberOfLevels; l++)
			{
				DrawCircle(canvas, l);

				DrawItemBitmap(canvas, l);
				
				if (l == 0)
				{
					DrawFirstItemTitle(canvas);
				}
				else
				{
					DrawTitle(canvas, l);
					DrawSubtitle(canvas, l);
				}
			}

			DrawGradientLine(canvas);
			DrawAvatarBitmap(canvas);
			
			canvas.Save();
			canvas.Restore();
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			// The width is kept from the spec, while the height becomes one ItemHeight per item;
			// for example, 3 items with r = 70 give 1050 px.
			_measuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
			SetViewHeight();
		}

		private void SetViewHeight()
		{
			int height = NumberOfLevels * ItemHeight;
			SetMeasuredDimension(_measuredWidth, height);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
			{
				_fireClick = true;
			}
			if (e.Action == MotionEventActions.Move)
			{
				_fireClick = false;
			}
			// Returning true for every event other than Up keeps the gesture coming to this view;
			// only Up looks for a circle.
			if (e.Action != MotionEventActions.Up)
			{
				return true;
			}
			
			// Only vertical distance counts, so a release anywhere across a row selects it; with r
			// = 70, a release at y = 500 is 80 from the centre at 420, under the 175 limit, so it
			// picks item 1.
			var circleCenterIndex = -1;
			var position = e.GetY();
			for (int i = 0; i < _circleCenters.Count; i++)
			{
				var centerY = _circleCenters[i].Item2;
				var posDelta = Math.Abs(centerY - position);

				// A tap counts for the first circle whose centre lies within half an item height
				// vertically.
				if (!(posDelta < ItemHeight / 2)) continue;
				circleCenterIndex = i;
				break;
			}

			if (circleCenterIndex != -1)
			{
				ItemClicked(GetItem(circleCenterIndex));
			}

			return base.OnTouchEvent(e);
		}

		private void ItemClicked(AchievementProgressItem achievementProgressItem)
		{
			ItemClick?.Execute(achievementProgressItem);
		}
		/// <summary>
		/// Circle i spans 5r·i to 5r·i + 2r, so its centre is at 5r·i + r; with r = 70 that gives
		/// 70, 420, 770.
		/// </summary>
		private int GetCenterYOfCircle(int circleIndex)
		{
			return _circleRadiusPx * circleIndex * 5 + _circleRadiusPx;
		}
		/// <summary>
		/// A canvas density of 0 means none is set, and the multiplier falls back to 1.
		/// </summary>
		private int GetDensity(Canvas canvas)
		{
			if (canvas.Density != 0)
			{
				return canvas.Density;
			}
			return 1;
		}

		private Paint GetDefaultPaint(int density)
		{
			return new Paint
			{
				Color = DefaultGrayColor,
				StrokeWidth = _defaultStrokeWidthPx * density
			};
		}

		private Paint GetCirclePaint(Color color)
		{
			var paint = new Paint
			{
				AntiAlias = true,
				Color = color,
				StrokeJoin = Paint.Join.Round,
				StrokeWidth = 4
			};
			paint.SetStyle(Paint.Style.Fill);
			return paint;
		}

		private Android.Graphics.Color GetItemColor(int itemPosition)
		{
			if (!(ProgressItems.ElementAt(itemPosition) is AchievementProgressItem achievementProgressItem)) return Android.Graphics.Color.Transparent;
			
			// HexColor is parsed as a hexadecimal number and the alpha is then forced to 255, so
			// "3FA9F5" becomes opaque 0xFF3FA9F5.
			var color = Convert.ToInt32(achievementProgressItem.HexColor, 16);
			return new Android.Graphics.Color(color)
			{
				A = 255,
			};
		}

		private string GetItemTitle(int itemPosition)
		{
			var achievementProgressItem = GetItem(itemPosition);
			return achievementProgressItem.Title;
		}

		private string GetItemSubtitle(int itemPosition)
		{
			var achievementProgressItem = GetItem(itemPosition);
			return achievementProgressItem.Subtitle;
		}

		private string GetItemImageName(int itemPosition)
		{
			var achievementProgressItem = GetItem(itemPosition);
			return achievementProgressItem.IconName;
		}

		private AchievementProgressItem GetItem(int itemPosition)
		{
			// Positions past the end, and entries of another type, give null.
			if (NumberOfLevels <= itemPosition)
				return null;

			return ProgressItems.ElementAt(itemPosition) as AchievementProgressItem;
		}

		/// <summary>
		/// Progress is a share of the 3r gap from the bottom of circle 0 (2r) to the top of circle
		/// 1 (5r); with r = 70 and 50% this is (int)(0.5 × 210) = 105.
		/// </summary>
		private int GetShaderHeight()
		{
			int circleCenterY = GetCenterYOfCircle(0);
			int firstCircleOffset = circleCenterY + _circleRadiusPx;
			int lastCircleOffset = firstCircleOffset + ItemHeight - (_circleRadiusPx * 2);
			int gradientMapHeight = lastCircleOffset - firstCircleOffset;

			return (int) (ProgressPercentage / 100d * gradientMapHeight);
		}

		private void DrawFirstItemTitle(Canvas canvas)
		{
			var itemX = _circleRadiusPx * 2;
			var circleCenterY = GetCenterYOfCircle(0);
			var itemY = circleCenterY + _subtitleSizePx / 2;

			canvas.DrawText(GetItemTitle(0), itemX + _subtitleSizePx, itemY, _firstTitlePaint);
		}

		private void DrawTitle(Canvas canvas, int itemIndex)
		{
			var itemX = _circleRadiusPx * 2;
			var circleCenterY = GetCenterYOfCircle(itemIndex);
			var itemY = circleCenterY + _subtitleSizePx / 2;

			// The title sits r/2 + 20 px above the subtitle baseline; both start at x = 2r plus
			// the subtitle text size, to the right of the circle.
			canvas.DrawText(GetItemTitle(itemIndex), itemX + _subtitleSizePx,
				itemY - _circleRadiusPx / 2 - 20, _titlePaint);
		}

		private void DrawSubtitle(Canvas canvas, int itemIndex)
		{
			var itemX = _circleRadiusPx * 2;
			var circleCenterY = GetCenterYOfCircle(itemIndex);
			var itemY = circleCenterY + _subtitleSizePx / 2;

			canvas.DrawText(GetItemSubtitle(itemIndex), itemX + _subtitleSizePx, itemY, _subtitlePaint);
		}

		private void DrawCircle(Canvas canvas, int itemIndex)
		{
			var circlePaint = new Paint();

			var itemColor = GetItemColor(itemIndex);
			// Only the first two circles take their item colour; later circles are gray whatever
			// their HexColor.
			circlePaint.Color = itemIndex < 2 ? itemColor : DefaultGrayColor;
			
			var circleTopBound = ItemHeight * itemIndex;
			var circleRightBound = _circleRadiusPx * 2;
			var circleCenterY = GetCenterYOfCircle(itemIndex);
			_circleCenters.Add(new Tuple<int, int>(_circleRadiusPx, circleCenterY));
			
			canvas.DrawOval(0, circleTopBound, circleRightBound, circleTopBound + _circleRadiusPx * 2, circlePaint);

		}

		/// <summary>
		/// Paints the whole segment from circle 0's bottom to circle 1's top as a gradient, then
		/// covers the part below the progress point in gray; with r = 70 and 50%, the gray runs
		/// from 245 to 350.
		/// </summary>
		private void DrawGradientLine(Canvas canvas)
		{
			var density = GetDensity(canvas);

			var circleCenterY = GetCenterYOfCircle(0);
			var firstCircleOffset = circleCenterY + _circleRadiusPx;
			var lastCircleOffset = firstCircleOffset + ItemHeight - _circleRadiusPx * 2;
			var gradientMapHeight = GetShaderHeight();

			var paint = GetCurrentLevelLinePaint(density, _circleRadiusPx, firstCircleOffset, _circleRadiusPx, lastCircleOffset);
			paint.SetStyle(Paint.Style.Fill);

			canvas.DrawLine(_circleRadiusPx, firstCircleOffset, _circleRadiusPx, lastCircleOffset, paint);

			paint = GetDefaultPaint(density);
			canvas.DrawLine(_circleRadiusPx, firstCircleOffset + gradientMapHeight, _circleRadiusPx, lastCircleOffset, paint);
		}

		/// <summary>
		/// The gradient runs vertically from item 0's colour to item 1's and is clamped beyond its
		/// endpoints.
		/// </summary>
		private Paint GetCurrentLevelLinePaint(int density, int startX, int startY, int endX, int endY)
		{
			if (NumberOfLevels == 0)
			{
				return GetDefaultPaint(density);
			}
			var currentLevelPaint = new Paint();
			Color firstColor = GetItemColor(0);
			Color secondColor = GetItemColor(1);
			currentLevelPaint.Color = new Color((int) firstColor);
			currentLevelPaint.SetShader(new LinearGradient(startX, startY, endX, endY, firstColor, secondColor,
				Shader.TileMode.Clamp));
			currentLevelPaint.StrokeWidth = _defaultStrokeWidthPx * density;
			
			return currentLevelPaint;
		}

		private void DrawDefaultLine(Canvas canvas)
		{
			var density = GetDensity(canvas);
			var paint = GetDefaultPaint(density);

			// On a canvas as tall as the measured view, the gray track ends at the top of the last
			// circle.
			canvas.DrawLine(_circleRadiusPx, 0, _circleRadiusPx, canvas.Height - ItemHeight, paint);
		}

		private void DrawItemBitmap(Canvas canvas, int i)
		{
			// Uses the centre DrawCircle stored for this index, so DrawCircle must run first; a
			// name with no decodable drawable leaves the circle without an icon.
			var circleCenterY = _circleCenters[i].Item2;
			var resouceName = GetItemImageName(i);
			var resourceId = Context.Resources.GetIdentifier(resouceName, "drawable", Context.PackageName);
			var bitmap = BitmapFactory.DecodeResource(Resources, resourceId);
			if (bitmap == null) return;
			
			canvas.DrawBitmap(bitmap, _circleRadiusPx - bitmap.Width / 2, circleCenterY - bitmap.Height / 2, new Paint());
		}

		private void DrawAvatarBitmap(Canvas canvas)
		{
			var circleCenterY = GetCenterYOfCircle(0);
			var firstCircleOffset = circleCenterY + _circleRadiusPx;
			var gradientMapHeight = GetShaderHeight();
			
			// A missing avatar starts a load on each draw, even when the marker is hidden; the
			// asynchronous path redraws once the bitmap arrives.
			if (_avatarBitmap == null)
			{
				LoadAvatarFromUrl();
			}
			
			if (!DrawsAvatarCircle)
			{
				return;
			}

			// The marker is centred on the progress point: with r = 70 and 50%, its top is 140 +
			// 105 − 70 = 175, its centre Y is 245, and its centre X is 70 + 35 + 70 = 175.
			var avatarCircleY = gradientMapHeight + firstCircleOffset - (int) _avatarIndicatorHeightPx / 2;
			var circleCenterX = _circleRadiusPx + (int) _avatarIndicatorHeightPx / 4;
			var avatarCircleCenterX = circleCenterX + (int) _avatarIndicatorHeightPx / 2;
			var avatarCircleCenterY = avatarCircleY + (int) _avatarIndicatorHeightPx / 2;
			var shadowRadiusSize = (int) _avatarIndicatorHeightPx / 2 + _defaultShadowRadiusPx;
			
			var shadowPaint = new Paint();
			var shadowShader = new RadialGradient(avatarCircleCenterX, avatarCircleCenterY, shadowRadiusSize, Color.Gray, Color.Transparent, Shader.TileMode.Clamp);
			shadowPaint.SetShader(shadowShader);
			canvas.DrawCircle(avatarCircleCenterX, avatarCircleCenterY, shadowRadiusSize, shadowPaint);
			// The triangle goes under the white ring, so only its tip pointing toward the track
			// stays visible.
			DrawAvatarTriangle(canvas, avatarCircleCenterX, avatarCircleCenterY, (int) _avatarIndicatorHeightPx / 2);
			
			canvas.DrawCircle(avatarCircleCenterX, avatarCircleCenterY, (int) _avatarIndicatorHeightPx / 2 + _defaultRingWidthPx, new Paint
			{
				Color = Color.White
			});
			
			if (_avatarBitmap != null)
			{
				canvas.DrawBitmap(_avatarBitmap, avatarCircleCenterX - _avatarBitmap.Width / 2, avatarCircleCenterY - _avatarBitmap.Height / 2, new Paint());
			}

			// Listeners receive the marker's centre Y after every draw that shows it, for example
			// 245 above.
			AvatarCircleY = avatarCircleCenterY;
			AvatarCircleCreated?.Invoke(this, AvatarCircleY);
		}

		public event EventHandler<int> AvatarCircleCreated;
		public int AvatarCircleY { get; private set; }

		/// <summary>
		/// Builds a left-pointing triangle whose base is the marker's vertical diameter and whose
		/// tip is 1.5 radii plus 5 px left of centre. It is first drawn with a thick stroke and a
		/// dark radial shadow, then a slightly inset white copy is drawn without a shader.
		/// </summary>
		private void DrawAvatarTriangle(Canvas canvas, int circleCenterX, int circleCenterY, int circleRadius)
		{
			Paint paint = new Paint(PaintFlags.AntiAlias);
			paint.StrokeWidth = 20;
			paint.Color = Color.White;
			paint.SetStyle(Paint.Style.FillAndStroke);
			paint.AntiAlias = true;

			Path mPath = new Path();
			mPath.SetFillType(Path.FillType.EvenOdd);
			mPath.MoveTo(circleCenterX, circleCenterY - circleRadius);
			mPath.LineTo(circleCenterX, circleCenterY + circleRadius);
			mPath.LineTo(circleCenterX - circleRadius - circleRadius / 2 - 5, circleCenterY);
			mPath.Close();

			RectF rectangleBounds = new RectF();
			mPath.ComputeBounds(rectangleBounds, false);

			PointF center = new PointF((rectangleBounds.Left + rectangleBounds.Right) / 2,
				(rectangleBounds.Top + rectangleBounds.Bottom) / 2);
			RadialGradient shader = new RadialGradient (center.X, center.Y, 
				DefaultShadowRadius, new Color(0,0,0, 70), Color.Transparent, Shader.TileMode.Clamp);
			paint.SetShader(shader);

			canvas.DrawPath(mPath, paint);

			var strokePath = new Path();
			strokePath.SetFillType(Path.FillType.EvenOdd);
			
			strokePath.MoveTo(circleCenterX, circleCenterY - circleRadius + 5);
			strokePath.LineTo(circleCenterX, circleCenterY + circleRadius - 5);
			strokePath.LineTo(circleCenterX - circleRadius - circleRadius / 2, circleCenterY);
			strokePath.Close();
			
			paint.StrokeWidth = 2;
			paint.SetShader(null);
			canvas.DrawPath(strokePath, paint);

		}

		/// <summary>
		/// Crops the centre square and masks it to a circle: an opaque oval is drawn first, then
		/// SrcIn keeps bitmap pixels only inside it. The input is recycled, and a null input
		/// returns null.
		/// </summary>
		private Bitmap GetCircleBitmap(Bitmap bitmap)
		{
			if (bitmap == null)
			{
				return null;
			}

			var smallestBitmapSide = bitmap.Width < bitmap.Height ? bitmap.Width : bitmap.Height;
			var output = Bitmap.CreateBitmap(smallestBitmapSide, smallestBitmapSide, Bitmap.Config.Argb8888);
			var canvas = new Canvas(output);
			var color = Color.Red;
			var paint = new Paint();
			
			var verticalOverflow = bitmap.Height - bitmap.Width;
			Rect srcRect;
			
			// A 300 × 400 image has an overflow of 100, so the source rectangle is (0, 50, 300,
			// 350).
			if (bitmap.Width < bitmap.Height)
			{
				srcRect = new Rect(0, verticalOverflow / 2, bitmap.Width, bitmap.Height - verticalOverflow / 2);
			}
			else
			{
				var horizontalOverflow = bitmap.Width - bitmap.Height;
				srcRect = new Rect(horizontalOverflow / 2, 0, bitmap.Width - horizontalOverflow / 2, bitmap.Height);
			}
			
			var rect = new Rect(0, 0, smallestBitmapSide, smallestBitmapSide);
			var rectF = new Android.Graphics.RectF(rect);

			paint.AntiAlias = true;
			canvas.DrawARGB(0, 0, 0, 0);
			paint.Color = color;

			canvas.DrawOval(rectF, paint);
			paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
			
			canvas.DrawBitmap(bitmap, srcRect, rect, paint);
			bitmap.Recycle();

			return output;
		}

		/// <summary>
		/// Prefers a snapshot of CircleAvatarView; otherwise FFImageLoading fetches AvatarUrl,
		/// downsampled to the marker size and circle-transformed, and the success callback decodes,
		/// masks and scales the cached file.
		/// </summary>
		private void LoadAvatarFromUrl()
		{
			if (CircleAvatarView != null)
			{
				_avatarBitmap = CircleAvatarView?.LoadBitmapFromView(false);
				return;
			}
			ImageService.Instance
				.LoadUrl(AvatarUrl)
				.Success(async (information, result) =>
				{
					var bitmap = await BitmapFactory.DecodeFileAsync(information.FilePath);
					var circleBitmap = GetCircleBitmap(bitmap);
					_avatarBitmap = Bitmap.CreateScaledBitmap(circleBitmap, (int) _avatarIndicatorHeightPx,
						(int) _avatarIndicatorHeightPx, false);
					// PostInvalidate is used because the callback need not run on the UI thread.
					PostInvalidate();
				})
				.Error(exception => { })
				.Finish(work => { })
				.DownSample((int) _avatarIndicatorHeightPx, (int) _avatarIndicatorHeightPx)
				.Transform(new CircleTransformation())
				.Preload();
		}

		public string AvatarUrl
		{
			get => _avatarUrl;
			set
			{
				_avatarUrl = value;
				Invalidate();
			}
		}

		/// <summary>
		/// When false, the avatar still loads, but the marker and AvatarCircleCreated are skipped.
		/// </summary>
		public bool DrawsAvatarCircle
		{
			get => _drawsAvatarCircle;
			set
			{
				if (_drawsAvatarCircle == value) return;
				_drawsAvatarCircle = value;
				Invalidate();
			}
		}
	}
}

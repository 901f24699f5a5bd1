/*
 * Drives a Material bottom sheet between hidden, collapsed and expanded states and keeps a map
 * frame helper in step with it. Each change sets the sheet's peek height and layout params. It
 * then publishes BottomSheetShownMessage or BottomSheetHiddenMessage through the shared messenger
 * and writes MapOffset to the helper: 0 when shown, -1 when hidden. HideBottomPanel hides the
 * sheet only when the map is visible. Otherwise it expands the sheet to full height and lets
 * EnsureMapOffsetFixed resync the offset from the sheet's reported state. Callbacks passed in are
 * stored on the shared MainBottomSheetCallback, so each call replaces the one set before.
 */
namespace LorviNo.Droid.Activities.Main
{
    using System;
    using System.Threading.Tasks;
    using Android.Content;
    using Android.Views;
    using Android.Widget;
    using Core.Messenging.Messages.Main;
    using Core.Services;
    using Google.Android.Material.BottomSheet;
	using LorviNo.Core.Helpers.Settings;

	public class BottomSheetStateChanger
	{
		#region Fields

		/// <summary>
		/// Share of the screen height used as peek height in wrap-content mode; on a 2000 px tall
		/// screen the peek is 2000 * 75 / 100 = 1500 px.
		/// </summary>
		private readonly int BottomPanelPeekHeightPercentage = 75;

		/// <summary>
		/// Scales the map shift computed in ShowBottomPanel: 120 moves the map 1.2 times half of
		/// the height the sheet leaves uncovered.
		/// </summary>
		private const int MapMoveRatioPercentage = 120;

		private readonly BottomSheetBehavior _behavior;

		private readonly FrameLayout _bottomSheet;

		private readonly MainBottomSheetCallback _bottomSheetCallback;

		private readonly Context _context;

		private readonly MainActivityMapFrameHelper _mainActivityMapFrameHelper;

		#endregion

		#region Constructor

		public BottomSheetStateChanger(Context context, FrameLayout bottomSheet, MainBottomSheetCallback bottomSheetCallback, BottomSheetBehavior behavior, MainActivityMapFrameHelper mainActivityMapFrameHelper)
		{
			_context = context;
			_bottomSheet = bottomSheet;
			_bottomSheetCallback = bottomSheetCallback;
			_behavior = behavior;
			_mainActivityMapFrameHelper = mainActivityMapFrameHelper;
		}

		#endregion

		#region Methods

		/// <summary>
		/// With the map hidden, the sheet is expanded to full screen height instead of hidden, and
		/// the offset and message then follow the state the behavior reports. The callback replaces
		/// any HiddenCallback set earlier.
		/// </summary>
		public async void HideBottomPanel(Action callback)
		{
			_bottomSheetCallback.HiddenCallback = callback;

			if (!LorviNoSettings.IsMapVisible)
			{
				if (_behavior.State != BottomSheetBehavior.StateExpanded)
				{
					// A peek height equal to the whole display plus match-parent layout params
					// makes the expanded sheet cover the screen.
					_behavior.PeekHeight = _context.Resources.DisplayMetrics.HeightPixels;
					var lp = new AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
					{
						Behavior = _behavior
					};
					_bottomSheet.LayoutParameters = lp;
					_behavior.State = BottomSheetBehavior.StateExpanded;
				}

				// Reads the behavior's state right after the request and publishes the message and
				// offset that match it.
				await EnsureMapOffsetFixed();
				return;
			}

			_behavior.State = BottomSheetBehavior.StateHidden;
			ServicesLocation.Messenger.Publish(new BottomSheetHiddenMessage(this));
			// -1 is the offset value used for a hidden sheet, the same one EnsureMapOffsetFixed
			// writes.
			_mainActivityMapFrameHelper.MapOffset = -1f;
		}

		/// <summary>
		/// wrapContent selects a collapsed sheet peeking at 75% of the screen; otherwise the sheet
		/// is expanded to full height. Any exception from layout or publishing is caught and
		/// written to the console.
		/// </summary>
		public void ShowBottomPanel(bool wrapContent = false, Action panelShownCallback = null)
		{
			_bottomSheetCallback.ShownCallback = panelShownCallback;

			try
			{
				if (wrapContent)
				{
					_behavior.PeekHeight = _context.Resources.DisplayMetrics.HeightPixels * BottomPanelPeekHeightPercentage / 100;
					var lp = new AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
					{
						Behavior = _behavior
					};
					_bottomSheet.LayoutParameters = lp;
					_behavior.State = BottomSheetBehavior.StateCollapsed;
				}
				else
				{
					_behavior.PeekHeight = _context.Resources.DisplayMetrics.HeightPixels;
					var lp = new AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
					{
						Behavior = _behavior
					};
					_bottomSheet.LayoutParameters = lp;
					_behavior.State = BottomSheetBehavior.StateExpanded;
				}

				// Half of the screen height not covered by the peek. For a 2000 px screen with
				// wrapContent: (2000 - 1500) / 2 = 250, so MapMoveHeight = 120 * 250 / 100 = 300.
				// Without wrapContent the peek is 2000 and the shift is 0.
				var expandedMapHeight = (_context.Resources.DisplayMetrics.HeightPixels - _behavior.PeekHeight) / 2;
				_mainActivityMapFrameHelper.MapMoveHeight = MapMoveRatioPercentage * expandedMapHeight / 100;
				ServicesLocation.Messenger.Publish(new BottomSheetShownMessage(this));
				_mainActivityMapFrameHelper.MapOffset = 0;
			}
			catch (Exception e)
			{
				//eat
				System.Console.WriteLine(e);
			}
		}

        /// <summary>
        /// Expanded or collapsed publishes shown with offset 0, and hidden publishes hidden with
        /// offset -1. Any other state, such as dragging or settling, sets -1 without publishing.
        /// </summary>
        public async Task EnsureMapOffsetFixed()
		{
			switch (_behavior.State)
			{
				case BottomSheetBehavior.StateExpanded:
				case BottomSheetBehavior.StateCollapsed:
					ServicesLocation.Messenger.Publish(new BottomSheetShownMessage(this));
					_mainActivityMapFrameHelper.MapOffset = 0;
					break;
				case BottomSheetBehavior.StateHidden:
					ServicesLocation.Messenger.Publish(new BottomSheetHiddenMessage(this));
					_mainActivityMapFrameHelper.MapOffset = -1f;
					break;
				default:
					_mainActivityMapFrameHelper.MapOffset = -1f;
					break;
			}
		}

		#endregion
	}
}

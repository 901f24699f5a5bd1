/*
 * Wraps VideoView so playback follows a bindable IsPlaying flag, whose setter calls Start or Pause
 * and raises PropertyChanged. Touches reach a GestureDetector whose listener's DoubleTapped event
 * runs DoubleTapCommand. The touch handler, the double-tap handler and playback completion each
 * set the flag to false, which keeps it in step with the paused player.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using LorviNo.Core.Properties;
using LorviNo.Droid.Common.Views.Listeners;

namespace LorviNo.Droid.Common.Views
{
    [Android.Runtime.Register("lorvino.droid.common.views.LorviNoVideoView")]
    public class LorviNoVideoView : VideoView, INotifyPropertyChanged
    {

		#region Variables
		
		private GestureListener _gestureListener;
		private GestureDetector _detector;
		private bool _isPlaying;
		
		#endregion

		public LorviNoVideoView(Context context) : base(context)
        {
            Initialize();
        }

        public LorviNoVideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public LorviNoVideoView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }
		
		private void Initialize()
		{
			_gestureListener = new GestureListener();
			// The detector is built with its listener before any touch can arrive. Each of the
			// three constructors calls Initialize, so OnTouchEvent always has a detector to feed.
			_detector = new GestureDetector(Context, _gestureListener);
			
			_gestureListener.DoubleTapped += GestureListenerOnDoubleTapped;
			Completion += OnCompletion;
			// Any touch pauses playback.
			Touch += (sender, args) =>
			{ 
				IsPlaying = false;
				// Leaving Handled false lets the touch go on to OnTouchEvent, so the gesture
				// detector still sees it after playback is paused.
				args.Handled = false;
			};
		}

		private void OnCompletion(object sender, EventArgs eventArgs)
		{
			IsPlaying = false;
		}

		/// <summary>
		/// A double tap runs the command and then pauses.
		/// </summary>
		private void GestureListenerOnDoubleTapped(object sender, EventArgs eventArgs)
		{
			// The command runs while the video may still be playing, and the pause comes only
			// after it returns.
			DoubleTapCommand?.Execute(null);
			IsPlaying = false;
		}

		#region Variables
		
		public ICommand DoubleTapCommand
		{
			get;
			set;
		}

		/// <summary>
		/// Drives Start and Pause, and repeated values are ignored. Completion resets it to false,
		/// so setting true again restarts playback.
		/// </summary>
		public bool IsPlaying
		{
			get => _isPlaying;
			set
			{
				if (value == _isPlaying)
				{
					return;
				}
				// The field is set before SetPlayingStatus, which reads it back through IsPlaying
				// to choose between Start and Pause.
				_isPlaying = value;
				SetPlayingStatus();
				OnPropertyChanged();
			}
		}

		private void SetPlayingStatus()
		{
			if (IsPlaying)
			{
				Start();
			}
			else
			{
				Pause();	
			}
		}

		#endregion
		
		#region Event Handlers
		
		/// <summary>
		/// Feeds the gesture detector and does not call the base VideoView handling.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			bool gestureResult = _detector.OnTouchEvent(e);				
			return !gestureResult;
		}

		#endregion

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

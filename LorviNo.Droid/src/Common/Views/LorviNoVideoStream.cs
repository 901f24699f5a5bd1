/*
 * Hosts an ExoPlayer video view together with play, pause and fullscreen buttons, a loading
 * spinner and an error label. The constructors call Initialize, which inflates the layout, looks
 * up the child views, creates the player and attaches listeners, then prepares whatever
 * FileStreamPath holds. Setting FileStreamPath re-prepares the player, and an empty path shows the
 * error label instead. IsPlaying drives PlayWhenReady, KeepScreenOn, IsVideoVisible and the
 * spinner together. IsFullScreen moves the single player view between its inline holder and a
 * fullscreen dialog, but the buttons only execute FullScreenCommand and never set IsFullScreen
 * themselves.
 */
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Upstream;
using LorviNo.Core.Properties;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using LorviNo.Droid.Common.Dialogs;
using LorviNo.Droid.Extensions;

namespace LorviNo.Droid.Common.Views
{
    public class LorviNoVideoStream : RelativeLayout, INotifyPropertyChanged, SimpleExoPlayer.IVideoListener
    {
        #region NativeFields

        private TextView _errorTextView;
        private SimpleExoPlayerView _exoPlayerView;
        private FrameLayout _exoPlayerViewHolder;
        private string _fileStreamPath;
        private ImageButton _fullscreenButton;
        private LorviNoVideoDialog _fullScreenDialog;
        private bool _isCompleted;
        private bool _isFullScreen;
        private bool _isPlaying;
        private bool _isVideoVisible;
        private ImageButton _pauseButton;
        private ImageButton _playButton;
        private ProgressBar _progress;

        #endregion NativeFields

        #region Properties

        /// <summary>
        /// Assigned only in Initialize, so it stays null for an instance built through the JNI
        /// constructor.
        /// </summary>
        public SimpleExoPlayer Player { get; private set; }

        public string FileStreamPath
        {
            get => _fileStreamPath;
            set
            {
                // Assigning the same path again returns before InitializeVideo runs, so the
                // current playback position is kept.
                if (_fileStreamPath == value)
                    return;
                _fileStreamPath = value;
                InitializeVideo();
            }
        }

        public bool IsFullScreen
        {
            get => _isFullScreen;
            set
            {
                if (_isFullScreen == value)
                    return;
                // The view is moved into or out of the dialog before the flag changes and
                // PropertyChanged fires, so listeners see the new layout.
                if (value)
                    OpenFullScreenDialog();
                else
                    CloseFullScreenDialog();
                _isFullScreen = value;
                OnPropertyChanged();
            }
        }

        public bool IsPlaying
        {
            get => _isPlaying;
            set
            {
                // Clicking play while already playing returns here, which skips the PlayWhenReady
                // and spinner updates.
                if (_isPlaying == value)
                    return;
                _isPlaying = value;
                // Pausing also sets IsVideoVisible to false, so anything bound to it hides
                // together with a stop.
                IsVideoVisible = IsPlaying;
                _exoPlayerView.KeepScreenOn = IsPlaying;
                Player.PlayWhenReady = IsPlaying;
                // The spinner is only recomputed here and in Initialize, so a change in
                // Player.IsLoading alone does not update it.
                SetUpProgressVisibility();
                OnPropertyChanged();
            }
        }

        public bool IsCompleted
        {
            get => _isCompleted;
            set
            {
                // Unlike IsPlaying, this raises PropertyChanged on every assignment, even when the
                // value is unchanged.
                _isCompleted = value;
                OnPropertyChanged();
            }
        }

        public bool IsVideoVisible
        {
            get => _isVideoVisible;
            set
            {
                _isVideoVisible = value;
                OnPropertyChanged();
            }
        }

        public ICommand FullScreenCommand { get; set; }

        #endregion Properties

        #region PublicMethods

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnRenderedFirstFrame()
        {
        }

        public void OnVideoSizeChanged(int p0, int p1, int p2, float p3)
        {
        }

        /// <summary>
        /// Playback resumes here only while IsPlaying is true; when paused the player is left as it
        /// is.
        /// </summary>
        public void InvokeOnRenderedFirstFrame()
        {
            if (IsPlaying)
                Player.PlayWhenReady = true;
        }

        public void InvokeOnVideoSizeChanged(int p0, int p1, int p2, float p3)
        {
        }

        /// <summary>
        /// Rewinds and pauses the player without touching IsPlaying, so the bound IsPlaying value
        /// and the keep-screen-on flag keep their previous state.
        /// </summary>
        public void ResetVideoTime()
        {
            Player.SeekTo(0);
            Player.PlayWhenReady = false;
        }

        public void InitializeVideo()
        {
            // Null or empty paths leave the previously prepared source in the player. At
            // construction FileStreamPath is still null, so the error label starts out visible.
            if (string.IsNullOrEmpty(FileStreamPath))
            {
                SetErrorVisible(true);
                return;
            }

            SetErrorVisible(false);
            var uri = Android.Net.Uri.Parse(FileStreamPath);
            // The source loads through an HTTP data source, and the default extractors detect the
            // container format. The two nulls leave out an event handler and a listener.
            var mediaSource = new ExtractorMediaSource(uri, new DefaultHttpDataSourceFactory("ua"),
                new DefaultExtractorsFactory(), null, null);
            // The two true arguments are resetPosition and resetState, so each new source starts
            // from the beginning with fresh state.
            Player.Prepare(mediaSource, true, true);
        }

        public void SetErrorVisible(bool isShown)
        {
            // Gone rather than Invisible, so the hidden label takes up no layout space.
            _errorTextView.Visibility = isShown ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion PublicMethods

        #region LifeCycle

        protected LorviNoVideoStream(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        public LorviNoVideoStream(Context context) : base(context)
        {
            Initialize();
        }

        public LorviNoVideoStream(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public LorviNoVideoStream(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public LorviNoVideoStream(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        #endregion LifeCycle

        #region Helper methods

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetUpProgressVisibility()
        {
            // The spinner needs both conditions. For example, with IsPlaying true and IsLoading
            // false it becomes Gone.
            _progress.Visibility = IsPlaying && Player.IsLoading ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion Helper methods

        #region Core methods

        /// <summary>
        /// The order matters: inflate first so FindViewById finds the children, then create the
        /// player, and prepare the video last because InitializeVideo calls Player.Prepare.
        /// </summary>
        private void Initialize()
        {
            Inflate(Context, Resource.Layout.LorviNoVideoStream, this);
            // One dialog is created per view and reused for every fullscreen toggle.
            _fullScreenDialog =
                new LorviNoVideoDialog(Context, Android.Resource.Style.ThemeBlackNoTitleBarFullscreen);
            _fullScreenDialog.BackPressed += FullScreenDialogOnBackPressed;
            _isFullScreen = false;
            _exoPlayerView = FindViewById<SimpleExoPlayerView>(Resource.Id.exoPlayerView);
            _exoPlayerViewHolder = FindViewById<FrameLayout>(Resource.Id.viewHolder);
            _playButton = FindViewById<ImageButton>(Resource.Id.playButton);
            _pauseButton = FindViewById<ImageButton>(Resource.Id.pauseButton);
            _fullscreenButton = FindViewById<ImageButton>(Resource.Id.fullscreenButton);
            _progress = FindViewById<ProgressBar>(Resource.Id.indeterminateProgressLarge);
            _errorTextView = FindViewById<TextView>(Resource.Id.errorTextView);

            _progress.SetupIndeterminate(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.colorPrimary)));
            SetUpProgressVisibility();
            // InitializeVideo runs at the end with no path set yet, so it turns the label back on.
            SetErrorVisible(false);

            _playButton.Click += (sender, args) => { IsPlaying = true; };
            _pauseButton.Click += (sender, args) => { IsPlaying = false; };
            // FullScreenCommand must be assigned before this button is clicked, otherwise Execute
            // is called on null.
            _fullscreenButton.Click += (sender, args) => { FullScreenCommand.Execute(null); };

            Player = ExoPlayerFactory.NewSimpleInstance(Context, new DefaultTrackSelector(), new DefaultLoadControl());
            _exoPlayerView.Player = Player;
            Player.AddListener(new LorviNoExoPlayerListener(this));
            Player.AddVideoListener(this);
            InitializeVideo();
        }

        private void FullScreenDialogOnBackPressed(object o, EventArgs eventArgs)
        {
            // Back in fullscreen goes through the same command as the button, so the command owner
            // decides whether IsFullScreen changes.
            FullScreenCommand.Execute(null);
        }

        private void OpenFullScreenDialog()
        {
            // An Android view can have only one parent, so it is detached from the holder before
            // it is added to the dialog.
            _exoPlayerViewHolder.RemoveView(_exoPlayerView);
            _fullScreenDialog.AddContentView(_exoPlayerView,
                new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.MatchParent));
            _fullscreenButton.SetImageResource(Resource.Drawable.ic_fullscreen_exit_white_24dp);
            _fullScreenDialog.Show();
        }

        private void CloseFullScreenDialog()
        {
            ((ViewGroup) _exoPlayerView.Parent).RemoveView(_exoPlayerView);
            // AddView without layout params appends the view to the end of the holder's children.
            _exoPlayerViewHolder.AddView(_exoPlayerView);
            _fullScreenDialog.Dismiss();
            _fullscreenButton.SetImageResource(Resource.Drawable.ic_fullscreen_white_24dp);
        }

        #endregion Core methods
    }
}

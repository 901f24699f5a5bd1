// Stand-in for ExoPlayer 2 (Com.Google.Android.Exoplayer2): a player that keeps the media source
// it was prepared with, its playback state, play-when-ready and position, and tells its listeners
// of state changes; the player view keeps its player. Nothing is fetched, decoded or played.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2
{
    /// <summary>The playback states.</summary>
    public static class Player
    {
        public const int StateIdle = 1;
        public const int StateBuffering = 2;
        public const int StateReady = 3;
        public const int StateEnded = 4;
    }

    public interface IPlayerEventListener : IJavaObject
    {
        void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
        }
    }

    public interface ILoadControl : IJavaObject
    {
    }

    public class DefaultLoadControl : Java.Lang.Object, ILoadControl
    {
    }

    public static class ExoPlayerFactory
    {
        /// <summary>
        /// All three arguments are ignored here; ExoPlayer builds the player from them.
        /// </summary>
        public static SimpleExoPlayer NewSimpleInstance(Context context, TrackSelector trackSelector, ILoadControl loadControl)
        {
            return new SimpleExoPlayer();
        }
    }

    public class SimpleExoPlayer : Java.Lang.Object
    {
        private readonly List<IPlayerEventListener> _listeners = new List<IPlayerEventListener>();
        private readonly List<IVideoListener> _videoListeners = new List<IVideoListener>();
        private bool _playWhenReady;

        internal SimpleExoPlayer()
        {
        }

        public IMediaSource MediaSource { get; private set; }

        public int PlaybackState { get; private set; } = Player.StateIdle;

        /// <summary>
        /// Always false here, unlike ExoPlayer, which reports whether a source is loading.
        /// </summary>
        public bool IsLoading => false;

        /// <summary>
        /// Never advances here, unlike ExoPlayer, where it moves during playback.
        /// </summary>
        public long CurrentPosition { get; private set; }

        public bool PlayWhenReady
        {
            get => _playWhenReady;
            set
            {
                if (_playWhenReady == value)
                {
                    return;
                }
                _playWhenReady = value;
                NotifyState();
            }
        }

        public void AddListener(IPlayerEventListener listener) => _listeners.Add(listener);

        /// <summary>
        /// These listeners are kept but never called here; ExoPlayer calls them as video renders.
        /// </summary>
        public void AddVideoListener(IVideoListener listener) => _videoListeners.Add(listener);

        /// <summary>Takes the source; with nothing to load it is ready at once.</summary>
        public void Prepare(IMediaSource mediaSource, bool resetPosition, bool resetState)
        {
            MediaSource = mediaSource;
            if (resetPosition)
            {
                CurrentPosition = 0;
            }
            // Ready at once here; ExoPlayer passes through buffering while it loads.
            PlaybackState = Player.StateReady;
            NotifyState();
        }

        public void SeekTo(long positionMs)
        {
            CurrentPosition = positionMs;
        }

        private void NotifyState()
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener.OnPlayerStateChanged(_playWhenReady, PlaybackState);
            }
        }

        public interface IVideoListener : IJavaObject
        {
            void OnRenderedFirstFrame();

            void OnVideoSizeChanged(int width, int height, int unappliedRotationDegrees, float pixelWidthHeightRatio);
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Source
{
    public interface IMediaSource : IJavaObject
    {
    }

    public class ExtractorMediaSource : Java.Lang.Object, IMediaSource
    {
        public ExtractorMediaSource(global::Android.Net.Uri uri, IDataSourceFactory dataSourceFactory, IExtractorsFactory extractorsFactory,
            Handler eventHandler, IEventListener eventListener)
        {
            Uri = uri;
        }

        /// <summary>What the source would play.</summary>
        public global::Android.Net.Uri Uri { get; }

        public override string ToString() => Uri?.ToString();

        public interface IEventListener : IJavaObject
        {
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Extractor
{
    public interface IExtractorsFactory : IJavaObject
    {
    }

    public class DefaultExtractorsFactory : Java.Lang.Object, IExtractorsFactory
    {
    }
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public interface IDataSourceFactory : IJavaObject
    {
    }

    public class DefaultHttpDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        /// <summary>
        /// The user agent is ignored here; ExoPlayer sends it with requests.
        /// </summary>
        public DefaultHttpDataSourceFactory(string userAgent)
        {
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public abstract class TrackSelector : Java.Lang.Object
    {
    }

    public class DefaultTrackSelector : TrackSelector
    {
    }
}

namespace Com.Google.Android.Exoplayer2.UI
{
    public class SimpleExoPlayerView : FrameLayout
    {
        public SimpleExoPlayerView(Context context)
            : base(context)
        {
        }

        public SimpleExoPlayerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Only stored here; ExoPlayer's view attaches the player to its surface.
        /// </summary>
        public SimpleExoPlayer Player { get; set; }
    }
}

using Com.Google.Android.Exoplayer2;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// Tells the video stream view when its video has played to the end: the video counts as
    /// completed, stops and goes back to the start.
    /// </summary>
    public class LorviNoExoPlayerListener : Java.Lang.Object, IPlayerEventListener
    {
        private readonly LorviNoVideoStream _videoStream;

        public LorviNoExoPlayerListener(LorviNoVideoStream videoStream)
        {
            _videoStream = videoStream;
        }

        public void OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            if (playbackState != Player.StateEnded)
            {
                return;
            }

            _videoStream.IsCompleted = true;
            _videoStream.IsPlaying = false;
            _videoStream.ResetVideoTime();
        }
    }
}

/*
 * Manages the map fragment's view for the main screen. It slides the view vertically through
 * MapOffset and keeps the latest rendered map image in LatestMapSnapshot for the blur background.
 * It derives from Java Object so it can serve as the map's snapshot callback. GetMapSnapshot
 * requests an image, and OnSnapshotReady stores it after recycling the previous bitmap. After
 * disposal, images that arrive late are no longer stored.
 */
using Android.Gms.Maps;
using AndroidX.Fragment.App;
using Java.Lang;
using LorviNo.Core.PlatformSpecific.Map;
using Bitmap = Android.Graphics.Bitmap;

namespace LorviNo.Droid.Activities.Main
{
    public class MainActivityMapFrameHelper : Object, GoogleMap.ISnapshotReadyCallback
    {
        private readonly IGoogleMapHandler _googleMapHandler;
        private readonly SupportMapFragment _map;

        private bool _assignSnapshot = true;

        public Bitmap LatestMapSnapshot { get; set; }

        public int MapMoveHeight { get; set; }

        /// <summary>
        /// The setter moves the map to -MapMoveHeight × (1.5 + value). For example, with
        /// MapMoveHeight 200 and value 0.5, the target is -400. If the view is already above the
        /// target, it jumps there immediately; otherwise it animates over 250 ms. The getter
        /// returns the current translation, not the value last set.
        /// </summary>
        public float MapOffset
        {
            get => _map.View.TranslationY;
            set
            {
                if (_map == null || _map.View == null)
                    return;

                // Cancels any running view animation before a new target is applied.
                _map.View.ClearAnimation();

                float target = -MapMoveHeight * (1.5f + value);

                if (_map.View.TranslationY < target)
                {
                    _map.View.TranslationY = target;
                }
                else
                {
                    _map.View.Animate()
                        .TranslationY(target)
                        .SetDuration(250)
                        .Start();
                }
            }
        }

        public MainActivityMapFrameHelper(SupportMapFragment map, IGoogleMapHandler googleMapHandler)
        {
            _map = map;
            _googleMapHandler = googleMapHandler;
        }

        public void OnSnapshotReady(Bitmap snapshot)
        {

            // The previous bitmap is recycled before being replaced, so only the newest snapshot
            // stays alive; code holding the old bitmap must not use it afterwards.
            if (_assignSnapshot)
            {
                LatestMapSnapshot?.Recycle();
                LatestMapSnapshot = snapshot;
            }
        }

        public void GetMapSnapshot()
        {
            // No snapshot is requested before the map view exists and has a height, since there
            // would be nothing rendered to capture.
            if (_map?.View == null || _map.View.Height == 0)
            {
                return;
            }

            try
            {
                // Any exception from the request is discarded, leaving the previous snapshot in
                // place.
                _googleMapHandler?.GetMapSnapshot(this);
            }
            catch (System.Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // Disposal clears the flag so that a snapshot delivered after disposal is not
                // assigned.
                _assignSnapshot = false;
            }
        }
    }
}

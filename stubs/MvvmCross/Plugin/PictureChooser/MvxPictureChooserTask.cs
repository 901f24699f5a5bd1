// Stand-in for MvvmCross's PictureChooser plugin (IMvxPictureChooserTask): taking or choosing a
// picture waits for the host; each request is listed in PendingRequests (with an event) until the
// host (a launcher or a test) answers it with a picture stream or cancels it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace MvvmCross.Plugin.PictureChooser
{
    public interface IMvxPictureChooserTask
    {
        Task<Stream> TakePicture(int maxPixelDimension, int percentQuality);

        void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);

        Task<Stream> TakePictureAsync(int maxPixelDimension, int percentQuality);

        Task<Stream> ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality);
    }

    public enum MvxPictureSource
    {
        Camera,
        Library
    }

    /// <summary>
    /// One picture the app waits for.
    /// </summary>
    public class MvxPictureRequest
    {
        private readonly TaskCompletionSource<Stream> _completion = new TaskCompletionSource<Stream>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal MvxPictureRequest(MvxPictureSource source, int maxPixelDimension, int percentQuality)
        {
            Source = source;
            MaxPixelDimension = maxPixelDimension;
            PercentQuality = percentQuality;
        }

        public MvxPictureSource Source { get; }

        public int MaxPixelDimension { get; }

        public int PercentQuality { get; }

        internal Task<Stream> Task => _completion.Task;

        /// <summary>
        /// Hands the picture to the app; the app owns and disposes the stream.
        /// </summary>
        public void Answer(Stream picture)
        {
            Complete(picture);
        }

        public void Cancel()
        {
            Complete(null);
        }

        private void Complete(Stream picture)
        {
            lock (MvxPictureChooserTask.PendingRequests)
            {
                MvxPictureChooserTask.PendingRequests.Remove(this);
            }

            _completion.TrySetResult(picture);
        }
    }

    public class MvxPictureChooserTask : IMvxPictureChooserTask
    {
        public static readonly List<MvxPictureRequest> PendingRequests = new List<MvxPictureRequest>();

        public static event Action<MvxPictureRequest> PictureRequested;

        public Task<Stream> TakePicture(int maxPixelDimension, int percentQuality)
        {
            return Request(MvxPictureSource.Camera, maxPixelDimension, percentQuality);
        }

        public async void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            var picture = await Request(MvxPictureSource.Camera, maxPixelDimension, percentQuality);
            if (picture == null)
            {
                assumeCancelled?.Invoke();
            }
            else
            {
                pictureAvailable(picture);
            }
        }

        public Task<Stream> TakePictureAsync(int maxPixelDimension, int percentQuality)
        {
            return Request(MvxPictureSource.Camera, maxPixelDimension, percentQuality);
        }

        public Task<Stream> ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality)
        {
            return Request(MvxPictureSource.Library, maxPixelDimension, percentQuality);
        }

        private static Task<Stream> Request(MvxPictureSource source, int maxPixelDimension, int percentQuality)
        {
            var request = new MvxPictureRequest(source, maxPixelDimension, percentQuality);
            lock (PendingRequests)
            {
                PendingRequests.Add(request);
            }

            PictureRequested?.Invoke(request);
            return request.Task;
        }
    }
}

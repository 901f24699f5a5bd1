// Stand-in for FFImageLoading's ImageService and its configuration (FFImageLoading,
// FFImageLoading.Config): it hands out load tasks and runs them at once, or holds them while work
// is paused. URLs are fetched with the configuration's HttpClient.
using System.Collections.Generic;
using System.Net.Http;
using FFImageLoading.Config;
using FFImageLoading.Work;

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public HttpClient HttpClient { get; set; }

        /// <summary>Seconds to wait for the response headers.</summary>
        public int HttpHeadersTimeout { get; set; }

        /// <summary>Seconds to wait for the response body.</summary>
        public int HttpReadTimeout { get; set; }
    }
}

namespace FFImageLoading
{
    public class ImageService
    {
        private readonly List<ImageLoaderTask> _paused = new List<ImageLoaderTask>();
        private bool _pauseWork;

        private ImageService()
        {
        }

        public static ImageService Instance { get; } = new ImageService();

        internal Configuration Config { get; private set; } = new Configuration();

        public void Initialize(Configuration configuration)
        {
            Config = configuration ?? new Configuration();
        }

        public TaskParameter LoadUrl(string url) => new TaskParameter(url);

        /// <summary>While paused, new loads wait; resuming runs them. Cancelling drops those waiting.</summary>
        public void SetPauseWork(bool pauseWork, bool cancelExisting)
        {
            List<ImageLoaderTask> waiting;
            lock (_paused)
            {
                _pauseWork = pauseWork;
                waiting = new List<ImageLoaderTask>(_paused);
                if (!pauseWork || cancelExisting)
                {
                    _paused.Clear();
                }
            }
            foreach (var task in waiting)
            {
                if (cancelExisting)
                {
                    task.Cancel();
                }
                else if (!pauseWork)
                {
                    task.Run();
                }
            }
        }

        internal void Schedule(ImageLoaderTask task)
        {
            lock (_paused)
            {
                if (_pauseWork)
                {
                    _paused.Add(task);
                    return;
                }
            }
            task.Run();
        }
    }
}

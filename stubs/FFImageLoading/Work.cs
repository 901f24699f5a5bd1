// Stand-in for FFImageLoading's load tasks (FFImageLoading.Work): a task names its image (a
// compiled resource "res:name.png", a local file or a URL) and the callbacks to run. A resource
// or an existing file loads; a URL is downloaded with the configured HttpClient into the disk
// cache (the app's cache folder) and loads from there; a failed download or a missing file fails.
// Transformations and down-sampling are taken and not applied.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Graphics;
using FFImageLoading.Views;

namespace FFImageLoading.Work
{
    public enum ImageSource
    {
        Filepath,
        Url,
        CompiledResource,
    }

    public enum LoadingResult
    {
        LocalFile,
        CompiledResource,
    }

    public interface ITransformation
    {
        string Key { get; }
    }

    public interface IScheduledWork
    {
        bool IsCompleted { get; }
    }

    public class ImageInformation
    {
        /// <summary>The file the image was read from, or null for a compiled resource.</summary>
        public string FilePath { get; internal set; }
    }

    public class TaskParameter
    {
        private Action _success;
        private Action<ImageInformation, LoadingResult> _successWithInformation;
        private Action<Exception> _error;
        private Action<IScheduledWork> _finish;

        internal TaskParameter(string path)
        {
            Path = path;
            Source = SourceOf(path);
        }

        internal string Path { get; }

        internal ImageSource Source { get; }

        internal string LoadingPlaceholderPath { get; private set; }

        internal string ErrorPlaceholderPath { get; private set; }

        public TaskParameter LoadingPlaceholder(string path, ImageSource source)
        {
            LoadingPlaceholderPath = path;
            return this;
        }

        internal TaskParameter ErrorPlaceholder(string path)
        {
            ErrorPlaceholderPath = path;
            return this;
        }

        public TaskParameter Transform(ITransformation transformation) => this;

        public TaskParameter DownSample(int width, int height) => this;

        public TaskParameter Success(Action action)
        {
            _success = action;
            return this;
        }

        public TaskParameter Success(Action<ImageInformation, LoadingResult> action)
        {
            _successWithInformation = action;
            return this;
        }

        public TaskParameter Error(Action<Exception> action)
        {
            _error = action;
            return this;
        }

        public TaskParameter Finish(Action<IScheduledWork> action)
        {
            _finish = action;
            return this;
        }

        /// <summary>Loads into the view, which keeps the path it was asked to show.</summary>
        public IScheduledWork Into(ImageViewAsync imageView)
        {
            var task = new ImageLoaderTask(this, imageView);
            imageView.Begin(task, Path);
            Show(imageView, LoadingPlaceholderPath);
            ImageService.Instance.Schedule(task);
            return task;
        }

        public void Preload()
        {
            ImageService.Instance.Schedule(new ImageLoaderTask(this, null));
        }

        internal void Complete(ImageLoaderTask task, ImageViewAsync imageView)
        {
            var information = new ImageInformation();
            Exception failure = null;
            var file = Source == ImageSource.Url ? Download(out failure) : Path;
            if (Source == ImageSource.CompiledResource)
            {
                Show(imageView, Path);
            }
            else if (file != null && File.Exists(file))
            {
                information.FilePath = file;
                Show(imageView, file);
            }
            else
            {
                failure ??= new FileNotFoundException("No image file at " + Path, Path);
                Show(imageView, ErrorPlaceholderPath);
            }
            if (failure == null)
            {
                _success?.Invoke();
                _successWithInformation?.Invoke(information, Source == ImageSource.CompiledResource ? LoadingResult.CompiledResource : LoadingResult.LocalFile);
            }
            else
            {
                _error?.Invoke(failure);
            }
            _finish?.Invoke(task);
        }

        /// <summary>Fetches the URL into a cache file named after it, or gives null and the failure.</summary>
        private string Download(out Exception failure)
        {
            failure = null;
            try
            {
                var bytes = ImageService.Instance.Config.HttpClient.GetByteArrayAsync(Path).GetAwaiter().GetResult();
                var file = System.IO.Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Path))));
                File.WriteAllBytes(file, bytes);
                return file;
            }
            catch (Exception e)
            {
                // As FFImageLoading does, any failure of the load goes to the Error callback.
                failure = e;
                return null;
            }
        }

        internal static ImageSource SourceOf(string path)
        {
            if (path != null && path.StartsWith("res:", StringComparison.Ordinal))
            {
                return ImageSource.CompiledResource;
            }
            return path != null && Uri.TryCreate(path, UriKind.Absolute, out var uri) && (uri.Scheme == "http" || uri.Scheme == "https")
                ? ImageSource.Url
                : ImageSource.Filepath;
        }

        /// <summary>Puts a resource or a local file into the view; anything else leaves it as it is.</summary>
        private static void Show(ImageViewAsync imageView, string path)
        {
            if (imageView == null || string.IsNullOrEmpty(path))
            {
                return;
            }
            var source = SourceOf(path);
            if (source == ImageSource.CompiledResource)
            {
                var name = System.IO.Path.GetFileNameWithoutExtension(path.Substring(4));
                var id = imageView.Resources.GetIdentifier(name, "drawable", imageView.Context?.PackageName);
                if (id != 0)
                {
                    imageView.SetImageResource(id);
                }
            }
            else if (source == ImageSource.Filepath && File.Exists(path))
            {
                imageView.SetImageBitmap(BitmapFactory.DecodeFile(path));
            }
        }
    }

    internal sealed class ImageLoaderTask : IScheduledWork
    {
        private readonly TaskParameter _parameters;
        private readonly ImageViewAsync _imageView;
        private bool _cancelled;

        internal ImageLoaderTask(TaskParameter parameters, ImageViewAsync imageView)
        {
            _parameters = parameters;
            _imageView = imageView;
        }

        public bool IsCompleted { get; private set; }

        internal void Cancel() => _cancelled = true;

        internal void Run()
        {
            if (_cancelled || IsCompleted)
            {
                return;
            }
            IsCompleted = true;
            _parameters.Complete(this, _imageView);
        }
    }
}

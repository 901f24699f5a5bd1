// Stand-in for FFImageLoading's image views (FFImageLoading.Views, FFImageLoading.Cross): an image
// view that keeps the path or URL it was last asked to show, so that a console host can print it,
// and the MvvmCross view whose ImagePath, placeholders, transformations and down-sampling set up
// each load.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        private ImageLoaderTask _pending;

        public ImageViewAsync(Context context)
            : base(context)
        {
        }

        public ImageViewAsync(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ImageViewAsync(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>The path or URL of the last load put into the view.</summary>
        public string RequestedPath { get; private set; }

        /// <summary>A new load replaces the one still waiting for this view.</summary>
        internal void Begin(ImageLoaderTask task, string path)
        {
            _pending?.Cancel();
            _pending = task;
            RequestedPath = path;
        }
    }
}

namespace FFImageLoading.Cross
{
    public class MvxCachedImageView : ImageViewAsync
    {
        private string _imagePath;

        public MvxCachedImageView(Context context)
            : base(context)
        {
        }

        public MvxCachedImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public MvxCachedImageView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>Setting a new path loads it.</summary>
        public string ImagePath
        {
            get => _imagePath;
            set
            {
                if (_imagePath == value)
                {
                    return;
                }
                _imagePath = value;
                Reload();
            }
        }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();

        public string LoadingPlaceholderImagePath { get; set; }

        public string ErrorPlaceholderImagePath { get; set; }

        public bool TransformPlaceholders { get; set; }

        public double DownsampleWidth { get; set; }

        public double DownsampleHeight { get; set; }

        /// <summary>Loads ImagePath again with the current settings; without a path it does nothing.</summary>
        public void Reload()
        {
            if (string.IsNullOrEmpty(_imagePath))
            {
                return;
            }
            var task = ImageService.Instance.LoadUrl(_imagePath);
            SetupOnBeforeImageLoading(task);
            task.Into(this);
        }

        protected virtual void SetupOnBeforeImageLoading(TaskParameter imageLoader)
        {
            if (!string.IsNullOrEmpty(LoadingPlaceholderImagePath))
            {
                imageLoader.LoadingPlaceholder(LoadingPlaceholderImagePath, TaskParameter.SourceOf(LoadingPlaceholderImagePath));
            }
            if (!string.IsNullOrEmpty(ErrorPlaceholderImagePath))
            {
                imageLoader.ErrorPlaceholder(ErrorPlaceholderImagePath);
            }
            foreach (var transformation in Transformations ?? new List<ITransformation>())
            {
                imageLoader.Transform(transformation);
            }
            if (DownsampleWidth > 0 || DownsampleHeight > 0)
            {
                imageLoader.DownSample((int)DownsampleWidth, (int)DownsampleHeight);
            }
        }
    }
}

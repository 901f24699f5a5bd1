/*
 * Cached image view that downsamples loaded images to its measured size and can add a 90-degree
 * rotation to its transformations. Changing the rotation rebuilds the transformation list and
 * reloads the image.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using FFImageLoading.Cross;
using FFImageLoading.Transformations;

namespace LorviNo.Droid.Common.Imaging
{

    [Register("lorvino.droid.common.views.GalleryImageView")]
    public class GalleryImageView : MvxCachedImageView
    {
        private RotateTransformation _transformation;
        /// <summary>
        /// The setter clears every transformation, including any added by a subclass, adds the
        /// rotation only when the value is true, and then reloads. The getter always returns false.
        /// </summary>
        public bool Rotate
        {
            get
            {
                return false;
            }
            set
            {
                Transformations.Clear();
                if (value)
                {
                    Transformations.Add(_transformation);
                }
                Reload();
            }
        }
        public GalleryImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            InitTransformations();
        }

        public GalleryImageView(Context context) : base(context)
        {
            InitTransformations();
        }

        public GalleryImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitTransformations();
        }

        private void InitTransformations()
        {
            // 560 is the downsample size only until the first measure pass replaces it.
            DownsampleHeight = 560;
            DownsampleWidth = 560;
            _transformation = new RotateTransformation(90);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var height = MeasureSpec.GetSize(heightMeasureSpec);
            // The height takes the measured width and the width takes the measured height. A 300
            // wide, 200 high spec downsamples images to 200 wide and 300 high.
            DownsampleHeight = width;
            DownsampleWidth = height;
        }
    }
}

/*
 * Gallery image view that crops each image to a circle and shows a profile placeholder image while
 * it loads and when loading fails. It raises an event just before each load begins.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using System.Collections.Generic;
using FFImageLoading.Transformations;
using FFImageLoading.Work;

namespace LorviNo.Droid.Common.Imaging
{

    [Register("lorvino.droid.common.views.CircleImageCachedView")]
    public class CircleImageCachedView : GalleryImageView
    {
        public CircleImageCachedView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
            InitTransformations();
        }

        public CircleImageCachedView(Context context) : base(context)
        {
            InitTransformations();
        }

        public CircleImageCachedView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitTransformations();
        }

        private void InitTransformations()
        {
            // The whole transformation list is replaced, so setting the inherited Rotate property
            // afterwards clears the circle crop.
            Transformations = new List<ITransformation>{
                new CircleTransformation()
            };
            LoadingPlaceholderImagePath = "res:profile_placeholder.png";
            ErrorPlaceholderImagePath = "res:profile_placeholder.png";
        }

        public event EventHandler OnBeforeImageLoading;

        /// <summary>
        /// The event is raised after the base class has prepared the load parameters, so handlers
        /// run with that setup already done.
        /// </summary>
        protected override void SetupOnBeforeImageLoading(TaskParameter imageLoader)
        {
            base.SetupOnBeforeImageLoading(imageLoader);
            OnBeforeImageLoading?.Invoke(this, EventArgs.Empty);
        }
    }
}

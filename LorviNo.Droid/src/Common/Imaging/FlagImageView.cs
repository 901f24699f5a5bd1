/*
 * Cached image view that measures exactly as its base does. After every measure pass it sets two
 * private size fields to a fixed 150.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using FFImageLoading;
using FFImageLoading.Cross;
using FFImageLoading.Transformations;
using FFImageLoading.Work;

namespace LorviNo.Droid.Common.Imaging
{


    [Register("lorvino.droid.common.views.FlagImageView")]
    public class FlagImageView : MvxCachedImageView
    {
        private int _initialWidth;
        private int _initialHeight;

        public FlagImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

            InitView();
        }

        public FlagImageView(Context context) : base(context)
        {
            InitView();

        }

        public FlagImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitView();

        }

        private void InitView()
        {

        }



        /// <summary>
        /// The measured size comes entirely from the base class. Both fields get 150 on every pass,
        /// whatever size was measured.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            _initialWidth = 150;
            _initialHeight = 150;
        }
    }
}

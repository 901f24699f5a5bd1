/*
 * Picks the attachments area background: a circle drawable when attachments are visible, plain
 * white otherwise.
 */
using System;
using System.Globalization;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android;

namespace LorviNo.Droid.Converters
{
    public class AttachmentsVisibleToBackgroundConverter : MvxValueConverter<bool, object>
    {
        /// <summary>
        /// Resolved once at construction, but the activity itself is read on each Convert, so the
        /// drawable loads from whichever activity is on top at that moment.
        /// </summary>
        private readonly IMvxAndroidCurrentTopActivity _topActivity;
        
        public AttachmentsVisibleToBackgroundConverter()
        {
            _topActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
        }

        /// <summary>
        /// Returns either a Drawable or a Color typed as object, so the bound view property must
        /// accept both kinds.
        /// </summary>
        protected override object Convert (bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
                return ContextCompat.GetDrawable(_topActivity.Activity, Resource.Drawable.icNavCirclePrevios);

            return Color.White;
        }
        
        
    }
}

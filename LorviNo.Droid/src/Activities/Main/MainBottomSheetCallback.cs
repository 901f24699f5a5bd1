/*
 * Two bottom sheet callbacks live here. The main sheet's callback turns slide offsets and state
 * changes into map offset values, messenger messages, optional actions and a back stack clear.
 * MainActivity builds it with its map frame helper before registering it on the sheet. The
 * location sheet's callback only publishes a message when that sheet is hidden.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.Core.View;
using Google.Android.Material.BottomSheet;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Services;
using Xamarin.Essentials;

namespace LorviNo.Droid.Activities.Main
{
    /// <summary>
    /// Keeps the map offset in step with the main sheet and reports show and hide through the
    /// messenger.
    /// </summary>
    public class MainBottomSheetCallback : BottomSheetBehavior.BottomSheetCallback
    {
        /// <summary>
        /// Set from outside and run after the matching message is published; when unset, the
        /// null-conditional call skips it.
        /// </summary>
        public Action HiddenCallback { get; set; }

        public Action ShownCallback { get; set; }

        private readonly MainActivity _mainActivity;

        private readonly MainActivityMapFrameHelper _mapFrameHelper;

        public MainBottomSheetCallback(MainActivity mainActivity, MainActivityMapFrameHelper mapFrameHelper)
        {
            _mainActivity = mainActivity;
            _mapFrameHelper = mapFrameHelper;
        }

        public override void OnSlide(View bottomSheet, float slideOffset)
        {
            // Only the range between hidden and collapsed moves the map.
            if (slideOffset <= 0f)
            { 
                // The slide offset runs from -1 when hidden to 0 when collapsed, so a sheet half
                // way down passes -0.5 to MapOffset.
                _mapFrameHelper.MapOffset = slideOffset;
            }
        }

        public override void OnStateChanged(View bottomSheet, int newState)
        {
            switch (newState)
            {
                case BottomSheetBehavior.StateExpanded:
                case BottomSheetBehavior.StateCollapsed:
                {
                    ServicesLocation.Messenger.Publish(new BottomSheetShownMessage(this));

                    // Expanded and collapsed both count as shown.
                    _mapFrameHelper.MapOffset = 0;
                    ShownCallback?.Invoke();
                    break;
                }

                case BottomSheetBehavior.StateHidden:
                {
                        ServicesLocation.Messenger.Publish(new BottomSheetHiddenMessage(this));
                        HiddenCallback?.Invoke();
                        // -1 matches the fully hidden end of the slide range that OnSlide
                        // forwards.
                        _mapFrameHelper.MapOffset = -1;
                        // Hiding the panel also empties the back stack down to the persistent
                        // fragment.
                        _mainActivity.ClearBackStack();
                        // ClearBackStack is async void, so this callback returns before the back
                        // stack has finished clearing.
                        break;
                    }
            }
        }
        
    }


    public class MainBottomLocationSheetCallback : BottomSheetBehavior.BottomSheetCallback
    {
        public override void OnSlide(View bottomSheet, float slideOffset)
        {
        }

        public override void OnStateChanged(View bottomSheet, int newState)
        {
            // All other states of the location sheet are ignored.
            if (newState == BottomSheetBehavior.StateHidden)
            {
                ServicesLocation.Messenger.Publish(new LocationGestureHiddenMessage(this));
            }
        }
    }
}

/*
 * Tabbed login start screen for StartScreenViewModel. A ViewPager of guide fragments is linked to
 * a TabLayout, and the activity is its own page-change listener. _currentSelectedPosition is
 * shared state: OnPageSelected sets it, OnPageScrolled uses it to find the page coming into view
 * and start its animation, and StopNotVisibleAnimations uses it so only the selected page
 * animates. The constructor also sets the default dialog style for Acr.UserDialogs, and the blur
 * and back-press handling match the simple start screen.
 */
using Android.App;
using Android.OS;
using AndroidX.ViewPager.Widget;
using Acr.UserDialogs;
using Com.Lilarcor.Cheeseknife;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.ViewModels.Login;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Activities.Base.BackPressCommands;
using Google.Android.Material.Tabs;
using LorviNo.Core.Messenging.Observers.Base;
using System.Collections.Generic;
using LorviNo.Droid.Fragments;
using System;
using LorviNo.Droid.Fragments.StartPage;
using MvvmCross.Platforms.Android.Views.Fragments;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics;
using LorviNo.Droid.Common.Imaging;
using LorviNo.Droid.Common.Extensions;

namespace LorviNo.Droid.Activities.Login
{
    /// <summary>
    /// SingleTop reuses an instance already at the top of the task instead of creating another, and
    /// ClearTaskOnLaunch clears the task down to this root when it is relaunched.
    /// </summary>
    [Activity(Label = "Logowanie", Theme = "@style/StartScreenTheme", ScreenOrientation = ScreenOrientation.Portrait, ClearTaskOnLaunch = true, LaunchMode = LaunchMode.SingleTop)]
    public class StartScreenActivity : BaseApplicationMvxActivity<StartScreenViewModel, string>,
        ViewPager.IOnPageChangeListener
    {
        public override int LayoutId => Resource.Layout.activity_start_screen;
        public override int LayoutRootId => Resource.Id.activityRootLayout;
        public override bool ToolbarVisible => false;

        [InjectView(Resource.Id.tabLayout)]
        private TabLayout _tabLayout;

        [InjectView(Resource.Id.blurredView)]
        private RelativeLayout _blurredView;

        [InjectView(Resource.Id.pager)]
        private ViewPager _pager;
        /// <summary>
        /// Created in OnCreateView; its CreatedFragments list is indexed by page position in the
        /// methods below.
        /// </summary>
        private StartViewPagerAdapter _adapter;
        /// <summary>
        /// Defaults to 0, the first page, until OnPageSelected runs.
        /// </summary>
        private int _currentSelectedPosition;

        public void OnPageScrollStateChanged(int state)
        {
            // Only when scrolling settles are the animations of pages that are not visible turned
            // off.
            if (state == ViewPager.ScrollStateIdle)
            {
                StopNotVisibleAnimations();
            }
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            try
            {
                if (positionOffsetPixels > 0)
                {
                    // With a positive offset, the pager is between page position and position + 1.
                    // If position is below the selection, the user is dragging back, so the
                    // incoming page is position. Otherwise it is position + 1. Example: selected
                    // 2, dragging back reports 1, giving 1; dragging forward reports 2, giving 3.
                    int startPosition = position < _currentSelectedPosition ? position : position + 1;
                    // A fragment that is not yet in CreatedFragments, or that is not an
                    // IGuideAnimationHandler, throws here. The empty catch discards it, and
                    // scrolling goes on without starting an animation.
                    var animationHandler = (IGuideAnimationHandler)_adapter.CreatedFragments[startPosition];
                    animationHandler.ShouldChangeAnimationState = true;
                    animationHandler.AnimationState = true;
                }
            }
            catch (Exception)
            {
            }
        }

        public void OnPageSelected(int position)
        {
            // Recorded before StopNotVisibleAnimations, which reads it to decide which page keeps
            // animating.
            _currentSelectedPosition = position;
            StopNotVisibleAnimations();
        }

        public StartScreenActivity()
        {
            // The same style id is assigned as the static default for every Acr.UserDialogs config
            // type, so each dialog kind uses StandardConfirmDialog once this activity is
            // constructed.
            var style = Resource.Style.StandardConfirmDialog;

            AlertConfig.DefaultAndroidStyleId = style;
            PromptConfig.DefaultAndroidStyleId = style;
            ConfirmConfig.DefaultAndroidStyleId = style;
            ActionSheetConfig.DefaultAndroidStyleId = style;
            DatePromptConfig.DefaultAndroidStyleId = style;
            TimePromptConfig.DefaultAndroidStyleId = style;
            LoginConfig.DefaultAndroidStyleId = style;
        }

        public override void ShowBlur()
        {
            // Builds the blur from a screenshot of _blurredView with a black overlay at alpha 64,
            // then lets the base show it.
            var shot = _blurredView.TakeScreenShot();
            BlurringView.OverlayColor = new Android.Graphics.Color(0, 0, 0, 64);
            BlurringView.CombineBitmapsForBlur(shot.Width, shot.Height, new[] { new BitmapToBlur(shot, true) });
            base.ShowBlur();
        }

        protected override void OnCreateView(Bundle bundle)
        {
            base.OnCreateView(bundle);

            // The adapter needs the pager and SupportFragmentManager. SetupWithViewPager comes
            // after the adapter is assigned, so the tabs are built from its pages.
            _adapter = new StartViewPagerAdapter(_pager, SupportFragmentManager);
            _pager.Adapter = _adapter;
            _pager.AddOnPageChangeListener(this);
            _tabLayout.SetupWithViewPager(_pager);
        }

        protected override IEnumerable<IBackPressedCommand> GetBackPressedCommands()
        {
            // HideBlurBackPressedCommand is yielded before all base commands, so it comes first in
            // the sequence.
            yield return new HideBlurBackPressedCommand(this);

            foreach (var item in base.GetBackPressedCommands())
                yield return item;
        }

        protected override void OnPause()
        {
            BasePause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.Paused();
            // Both calls are null-conditional, so a missing view model or observer list is
            // skipped.
            MessageObservers?.StopObserving();
        }

        private void StopNotVisibleAnimations()
        {
            // A negative selection means no valid page, so every animation state is left
            // untouched.
            if(_currentSelectedPosition < 0)
            {
                return;
            }

            // The selected page gets ShouldChangeAnimationState raised and then AnimationState set
            // to true. Every other page gets AnimationState cleared first and the flag lowered
            // afterwards. Fragments that do not implement IGuideAnimationHandler are skipped.
            for (int index = 0; index < _adapter.CreatedFragments.Count; index++)
            {
                MvxFragment mvxFragment = _adapter.CreatedFragments[index];
                var animationHandler = mvxFragment as IGuideAnimationHandler;
                if (animationHandler != null)
                {
                    if (index == _currentSelectedPosition)
                    {
                        animationHandler.ShouldChangeAnimationState = true;
                        animationHandler.AnimationState = true;
                    }
                    else
                    {
                        animationHandler.AnimationState = false;
                        animationHandler.ShouldChangeAnimationState = false;
                    }
                }
            }
        }
    }
}

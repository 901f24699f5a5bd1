/*
 * Shows the Corona notification settings screen and adds one observer to the base class's message
 * observers. When a HighlightNotificationsTextCoronaMessage arrives, the observer recolours the
 * notifications text view. Because GetMessageObservers is an iterator, nothing runs until the
 * caller enumerates it.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using Com.Lilarcor.Cheeseknife;
using Google.Android.Material.Snackbar;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Wallet;
using LorviNo.Core.Resources;
using LorviNo.Core.ViewModels.Corona;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Extensions.Views;

namespace LorviNo.Droid.Activities.Corona
{
    [Activity(Label = "Ustaw email",
        Theme = "@style/LorviNoThemeCoronaMain",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CoronaNotificationsSettingsActivity : BaseApplicationMvxActivity<CoronaNotificationsSettingsViewModel, string>
    {
        /// <summary>
        /// Injected from the layout and read only inside the highlight observer. If it is null, the
        /// NullReferenceException is caught and tracked.
        /// </summary>
        [InjectView(Resource.Id.notifications_text_view)]
        TextView _notificationsTextView;

        public override int LayoutId => Resource.Layout.activity_corona_notifications_settings;

        /// <summary>
        /// This observer comes first, then the base observers in their own order. Leaving out the
        /// loop at the end would drop every subscription the base class sets up.
        /// </summary>
        protected override IEnumerable<IMvxMessageObserver> GetMessageObservers()
        {
            // Turns the notifications text to the accent colour when the view model asks for it;
            // placed before the base observers.
            yield return new InvokeActionMessageObserver<HighlightNotificationsTextCoronaMessage>(
                msg =>
                {
                    try
                    {
                        // Any failure is reported to App Center and not rethrown, so a bad
                        // highlight never crashes the screen.
                        _notificationsTextView.SetTextColor(Android.Graphics.Color.ParseColor("#f24b55"));
                    }
                    catch (Exception ex)
                    {
                        // The error is recorded and the screen carries on without the highlight.
                        Crashes.TrackError(ex);
                    }

                });

            // Each base observer is passed through as it is, so the base class keeps its
            // subscriptions alongside the highlight observer.
            foreach (var baseObserver in base.GetMessageObservers())
            {
                yield return baseObserver;
            }
        }
    }
}

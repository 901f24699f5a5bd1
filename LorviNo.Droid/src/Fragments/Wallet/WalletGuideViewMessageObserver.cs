/*
 * Chains wallet guide overlays: it listens for guide hidden messages, and when the watermark
 * logo's guide closes it publishes a request for a guide on the currency change control. Other
 * hidden guides are ignored, so the sequence moves forward one step for each matching message.
 */
using Android.Graphics;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Common.Views.GuideView;
using LorviNo.Droid.Messenging.Observers;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;

namespace LorviNo.Droid.Fragments.Wallet
{
    /// <summary>
    /// Represents a message observer which is used when a message publishing when a <see cref="GuideView"/> is hidden.
    /// </summary>
    public class WalletGuideViewMessageObserver : MvxMessageObserver<GuideViewHiddenMessage>
    {
        private readonly WalletFragment _walletFragment;

        public WalletGuideViewMessageObserver (WalletFragment walletFragment)
            :   base (false)
        {
            _walletFragment = walletFragment;
        }

        protected override void OnMessageArrived(GuideViewHiddenMessage messageToHandle)
        {
            // Only the watermark logo's guide starts the next step, so hiding the currency change
            // guide itself does not trigger another request.
            if (messageToHandle.GuideViewMessage.ViewId == Resource.Id.fragment_wallet_water_mark_logo)
            {
                // Requests a rectangular highlight with a white title at size 30 and two
                // descriptions at size 18 whose alpha of 180 out of 255 makes them about 70
                // percent opaque white.
                ServicesLocation.Messenger.Publish (
                    GuideViewRequestMessage.CreateShowGuideViewRequestMessage(
                        this,
                        Resource.Id.fragment_wallet_currency_change,
                        GuideView.HighlightShape.Rectangle, 
                        true,
                        new GuideView.TextAttributes(UserInterface.GuideView_CurrencyChange_Title, 30, Color.White, false),
                        new GuideView.TextAttributes(UserInterface.GuideView_CurrencyChange_Description_1, 18, new Color(255, 255, 255, 180), false),
                        new GuideView.TextAttributes(UserInterface.GuideView_CurrencyChange_Description_2, 18, new Color(255, 255, 255, 180), false)));
            }
        }
    }
}

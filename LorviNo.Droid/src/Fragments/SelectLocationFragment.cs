/*
 * Shows a list of locations for a task and reports the one the user taps. The fragment is placed
 * in the main activity's content_frame_main with right-slide animations and takes a TaskModelLight
 * as its parameter. The recycler's item click publishes the tapped Geolocation on the shared
 * messenger, so the selection reaches the view model as a message rather than through a bound
 * command.
 */
using Android.Views;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Main;

namespace LorviNo.Droid.Fragments
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.content_frame_main,
        addToBackStack: true,
        enterAnimation: Resource.Animation.right_slide_in,
        exitAnimation: Resource.Animation.right_slide_out)]
    public class SelectLocationFragment : BaseMvxFragment<SelectLocationViewModel, TaskModelLight>
    {

        protected override int LayoutId => Resource.Layout.fragment_select_location;

        /// <summary>
        /// A tapped place is handed to the view model as the message it waits for.
        /// </summary>
        protected override void OnCreateViewInflated(View inflatedView)
        {
            base.OnCreateViewInflated(inflatedView);
            // Assigned after the base call so this handler is the one left on the recycler. If the
            // layout has no locationsRecycler, the lookup gives null.
            inflatedView.FindViewById<MvxRecyclerView>(Resource.Id.locationsRecycler).ItemClick =
                new MvxCommand<Geolocation>(geolocation => ServicesLocation.Messenger.Publish(new GeolocationSelectedMessage(this, geolocation)));
        }
    }
}

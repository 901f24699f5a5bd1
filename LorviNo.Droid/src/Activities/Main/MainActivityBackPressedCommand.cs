/*
 * Handles back presses for the main screen according to the top fragment, looking past a sidebar
 * fragment that sits on top. On the map, or on the worker list while the map is hidden, the first
 * press shows a "tap once more" snackbar and a second press within 2 seconds leaves through
 * BaseBack. Otherwise, the press goes to the fragment if it implements IBackPressedCommand. With
 * the map visible, chat, menu, task-info and worker-list fragments first hide the bottom panel and
 * run their back handling afterwards. The method returns false only when the top fragment cannot
 * handle the press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.Snackbar;
using MvvmCross.Binding.Bindings;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;
using LorviNo.Core.Resources;
using LorviNo.Droid.Activities.Base;
using LorviNo.Droid.Fragments;
using LorviNo.Droid.Fragments.Chat;
using LorviNo.Droid.Fragments.Menu;
using LorviNo.Droid.Fragments.Sidebar;
using LorviNo.Droid.Fragments.Tasks;
using LorviNo.Droid.Views;

namespace LorviNo.Droid.Activities.Main
{
    public class MainActivityBackPressedCommand : IBackPressedCommand
    {
        private readonly MainActivity _mainActivity;

        private readonly IList<IBackPressedCommand> _fragmentsBackPressedCommands;

        /// <summary>
        /// Starts at DateTime's default minimum value, so the first press always shows the snackbar
        /// rather than exiting.
        /// </summary>
        private DateTime _dateBackButtonPressed;

        public MainActivityBackPressedCommand(MainActivity mainActivity,
            IList<IBackPressedCommand> fragmentsBackPressedCommands)
        {
            _mainActivity = mainActivity;
            _fragmentsBackPressedCommands = fragmentsBackPressedCommands;
        }


        public async Task<bool> OnBackPressed()
        {
            var lastFragment = _mainActivity.SupportFragmentManager.Fragments.LastOrDefault();
            // A sidebar on top is skipped in favour of the fragment below it. For example, with
            // fragments map, list and sidebar, the list is examined. A lone sidebar is kept as it
            // is.
            if (lastFragment is SidebarFragment &&
                _mainActivity.SupportFragmentManager.Fragments.Count >= 2)
                lastFragment =
                    _mainActivity.SupportFragmentManager.Fragments[
                        _mainActivity.SupportFragmentManager.Fragments.Count - 2];


            if (lastFragment is Android.Gms.Maps.SupportMapFragment ||
                (lastFragment is AgentWorkerListFragment && !LorviNoSettings.IsMapVisible))
            {
                // If the last press was at time t, a new press at t + 1.5 s finds t + 2 s not
                // earlier than now and exits. A press at t + 3 s shows the snackbar again and
                // restarts the window.
                if (_dateBackButtonPressed.AddSeconds(2) < DateTime.Now)
                {
                    var snackbar = Snackbar.Make(_mainActivity.MainRelative, UserInterface.TapOnceMoreToExit,
                        Snackbar.LengthShort);
                    snackbar.SetActionTextColor((int) Color.White);
                    var view = snackbar.View;
                    var tv = view.FindViewById<TextView>(Resource.Id.snackbar_text);
                    tv.SetTextColor(Color.White);
                    _mainActivity.RunOnUiThread(snackbar.Show);
                    _dateBackButtonPressed = DateTime.Now;
                    return true;
                }

                _mainActivity.BaseBack();
                return true;
            }

            if (!(lastFragment is IBackPressedCommand lastBack))
            {
                return false;
            }

            if (LorviNoSettings.IsMapVisible)
            {
                if (lastBack is ChatEmptyFragment || lastBack is AgentMenuFragment ||
                    lastBack is AgentWorkerMenuFragment
                    || lastBack is AgentTaskInfoFragment || lastBack is AgentWorkerListFragment)
                {
                    // The fragment's back handling runs only after the panel finishes hiding. Its
                    // returned task is not awaited, so true is reported immediately.
                    _mainActivity.ViewModel.HideBottomPanel(() => { lastBack.OnBackPressed(); });

                    return true;
                }
            }

            return await lastBack.OnBackPressed();
        }
    }
}

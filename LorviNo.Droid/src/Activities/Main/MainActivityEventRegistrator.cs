/*
 * Keeps one static instance that links a single MainActivity at a time to its view model's events.
 * Register switches the instance to the given activity, detaching the previous activity's blur and
 * task-selection handlers. It then subscribes HideBlurRequested, TaskSelected and the map
 * handler's MapClicked. Deregister acts only when passed the currently registered activity. The
 * handlers forward blur-hide requests to the activity and turn a selected task into a selection by
 * index.
 */
using System;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.PlatformSpecific.Map;

namespace LorviNo.Droid.Activities.Main
{
    public class MainActivityEventRegistrator
    {
        /// <summary>
        /// Created lazily on the first Register and never cleared, so it outlives individual
        /// activities and holds the last registered one.
        /// </summary>
        static MainActivityEventRegistrator _instance;
        MainActivity _mainActivity;
        TaskModelLight _lastSelectedTask;

        public static void Register(MainActivity mainActivity)
        {
            if (_instance == null)
            {
                _instance = new MainActivityEventRegistrator();
            }

            // A different activity replaces the stored one; the old one's view-model handlers are
            // removed first, so it stops driving this instance.
            if (_instance._mainActivity == null || _instance._mainActivity != mainActivity)
            {
                if (_instance._mainActivity != null)
                {
                    _instance._mainActivity.ViewModel.HideBlurRequested -= _instance.ViewModelOnHideBlurRequested;
                    _instance._mainActivity.ViewModel.TaskSelected -= _instance.ViewModelOnTaskSelected;
                }

                _instance._mainActivity = mainActivity;
            }

            // Handlers for these two events are removed before being added, so each view model
            // holds at most one of each; Deregister removes them.
            _instance._mainActivity.ViewModel.HideBlurRequested -= _instance.ViewModelOnHideBlurRequested;
            _instance._mainActivity.ViewModel.HideBlurRequested += _instance.ViewModelOnHideBlurRequested;

            _instance._mainActivity.ViewModel.TaskSelected -= _instance.ViewModelOnTaskSelected;
            _instance._mainActivity.ViewModel.TaskSelected += _instance.ViewModelOnTaskSelected;

            _instance._mainActivity.ViewModel.GoogleMapHandler.MapClicked += _instance.GoogleMapHandlerOnMapClicked;
        }

        void ViewModelOnHideBlurRequested(object o, EventArgs args)
        {
            _instance._mainActivity.OnHideBlurRequested();
        }

        void ViewModelOnTaskSelected(object o, TaskModelLight task)
        {
            _instance.MainActivityOnTaskSelected(task);
        }

        void GoogleMapHandlerOnMapClicked(object o, EventArgs eventArgs)
        {
            if (_instance._mainActivity.ViewModel.GoogleMapHandler.MapInteractionEnabled)
            {
            }
        }

        /// <summary>
        /// The task is located by the view model's Items list equality. A task not in the list,
        /// with index -1, is ignored. A task found at, for example, index 3 leads to
        /// SelectTaskAtIndex(3, false).
        /// </summary>
        void MainActivityOnTaskSelected(TaskModelLight taskModelLight)
        {
            var index = _instance._mainActivity.ViewModel.Items.IndexOf(taskModelLight);

            if (index == -1)
            {
                return;
            }

            _instance._mainActivity.ViewModel.SelectTaskAtIndex(index, false);
        }

        /// <summary>
        /// Detaches all three handlers, but only for the activity that is currently registered. A
        /// stale activity's call returns without changes.
        /// </summary>
        public static void Deregister(MainActivity mainActivity)
        {
            if (_instance._mainActivity != mainActivity)
            {
                return;
            }

            _instance._mainActivity.ViewModel.GoogleMapHandler.MapClicked -= _instance.GoogleMapHandlerOnMapClicked;
            _instance._mainActivity.ViewModel.HideBlurRequested -= _instance.ViewModelOnHideBlurRequested;
            _instance._mainActivity.ViewModel.TaskSelected -= _instance.ViewModelOnTaskSelected;
        }
    }
}

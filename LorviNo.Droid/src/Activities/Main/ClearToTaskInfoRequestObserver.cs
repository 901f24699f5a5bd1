/*
 * Clears the main activity's fragment back stack when a ClearToTaskInfoRequestMessage arrives. It
 * repeatedly takes the last attached fragment and asks its view model to close itself. It stops
 * when it reaches an agent or worker task-info fragment or the trainings fragment, when the back
 * stack is empty, or when a close cannot be carried out. The observer holds the activity only to
 * reach its SupportFragmentManager, so every check reads live fragment-manager state.
 */
using System;
using System.Linq;
using MvvmCross.Platforms.Android.Views.Fragments;
using LorviNo.Core.Messenging.Messages.Training;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Droid.Fragments.Tasks;
using LorviNo.Droid.Fragments.Trainings;


namespace LorviNo.Droid.Activities.Main
{
    public class ClearToTaskInfoRequestObserver : MvxMessageObserver<ClearToTaskInfoRequestMessage>
    {
        private readonly MainActivity _mainActivity;

        public ClearToTaskInfoRequestObserver(MainActivity mainActivity) : base(false)
        {
            _mainActivity = mainActivity;
        }
        /// <summary>
        /// Each pass re-reads both the back-stack count and the fragment list, because every
        /// successful close changes them. Stopping early leaves the remaining entries in place and
        /// raises no error.
        /// </summary>
        protected override void OnMessageArrived(ClearToTaskInfoRequestMessage messageToHandle)
        {
            while (_mainActivity.SupportFragmentManager.BackStackEntryCount > 0)
            {
                try
                {
                    var fragment = _mainActivity.SupportFragmentManager.Fragments.LastOrDefault();
                    // A non-MvxFragment on top, or a view model that cannot close itself, ends the
                    // loop, as nothing would pop an entry.
                    if (!(fragment is MvxFragment mvvmFragment))
                    {
                        break;
                    }

                    // These three fragment types are the destination of the clear, so reaching one
                    // leaves it on screen and stops the loop.
                    if (mvvmFragment is AgentTaskInfoFragment || mvvmFragment is AgentWorkerTaskInfoFragment ||
                        mvvmFragment is TrainingsFragment)
                    {
                        break;
                    }

                    if (mvvmFragment.ViewModel is LorviNo.Core.ViewModels.Base.INavigatingObject navigationObject)
                    {
                        // The count is taken before Close so the check below can tell whether an
                        // entry was popped. Close's returned task is not awaited here, so only a
                        // pop that has already happened by the next line counts.
                        var count = _mainActivity.SupportFragmentManager.BackStackEntryCount;
                        navigationObject.Close();
                        // A close that pops nothing now (it failed or finishes later) ends the loop.
                        if (_mainActivity.SupportFragmentManager.BackStackEntryCount == count)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    // Any exception is written to the console and ends the loop, leaving whatever
                    // is still on the back stack.
                    Console.WriteLine(e);
                    break;
                }
            }
        }
    }
}

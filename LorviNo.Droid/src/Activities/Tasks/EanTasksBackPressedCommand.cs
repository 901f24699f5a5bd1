/*
 * Back-press handler for EanTasksActivity that closes the activity's view model and reports true
 * as an already completed task.
 */
using System.Threading.Tasks;
using LorviNo.Droid.Activities.Base;

namespace LorviNo.Droid.Activities.Tasks
{
    public class EanTasksBackPressedCommand : IBackPressedCommand
    {
        private readonly EanTasksActivity _eanTasksActivity;

        public EanTasksBackPressedCommand(EanTasksActivity eanTasksActivity)
        {
            _eanTasksActivity = eanTasksActivity;
        }

        public Task<bool> OnBackPressed()
        {
            _eanTasksActivity.ViewModel.Close();
            return Task.FromResult(true);
        }
    }
}

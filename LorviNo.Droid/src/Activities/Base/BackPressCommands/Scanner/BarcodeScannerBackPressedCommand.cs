using System.Threading.Tasks;
using LorviNo.Droid.Activities.Scanner;

namespace LorviNo.Droid.Activities.Base.BackPressCommands.Scanner
{
    /// <summary>
    /// Back closes the scanner's view model (the platform back finishes the screen when the
    /// close is refused); the screen answers the waiting caller when it is destroyed.
    /// </summary>
    public class BarcodeScannerBackPressedCommand : IBackPressedCommand
    {
        private readonly BarcodeScanningActivity _activity;

        public BarcodeScannerBackPressedCommand(BarcodeScanningActivity activity)
        {
            _activity = activity;
        }

        public Task<bool> OnBackPressed()
        {
            return _activity.ViewModel.Close();
        }
    }
}

using System.Threading.Tasks;

namespace LorviNo.Droid.Activities.Base
{
    /// <summary>
    /// One step of a screen's back handling; true means the press was handled and the steps after
    /// it are skipped.
    /// </summary>
    public interface IBackPressedCommand
    {
        Task<bool> OnBackPressed();
    }
}

/*
 * Supplies the core layer, through IResourceHelper, with Android style resource ids for two
 * confirm dialog styles.
 */
using LorviNo.Core.Interfaces;

namespace LorviNo.Droid.Common.Dialogs
{
    public class DroidResourceHelper : IResourceHelper
    {
        public int StandardConfirmDialogStyle => Resource.Style.StandardConfirmDialog;
        public int TaskInProgressConfirmDialogStyle => Resource.Style.TaskInProgressConfirmDialog;
    }
}

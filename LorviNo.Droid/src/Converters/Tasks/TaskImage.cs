/*
 * Lists task image kinds as fixed integer values, and only IsInProgress carries a Description
 * attribute.
 */
using System.ComponentModel;

namespace LorviNo.Droid.Converters.Tasks
{
    public enum TaskImage
    {
        [Description("Activity_BackgroundColor_InProgress")]
        IsInProgress = 2130838475,
        IsFinished = 2130838477,
        IsCyclical = 2130838476,
        Info = 2130838478,
        Normal = 2130838479,
        Training = 2130838482,
        RatePhotos = 2130838481,
        Priority = 2130838480
    }
}

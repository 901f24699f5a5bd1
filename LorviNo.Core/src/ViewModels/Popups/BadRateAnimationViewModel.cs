/*
 * Declares no members of its own, so it is a separate type that keeps BaseAnimationViewModel's
 * timed self-close.
 */
namespace LorviNo.Core.ViewModels.Popups
{
    public class BadRateAnimationViewModel : BaseAnimationViewModel
    {
    }
}

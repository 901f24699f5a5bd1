using LorviNo.Core.ViewModels.Login.StartScreenTabs;

namespace LorviNo.Droid.Fragments.StartPage
{
    /// <summary>
    /// A guide page whose animation the start screen plays or pauses as the pages move;
    /// ShouldChangeAnimationState false keeps the animation as it is.
    /// </summary>
    public interface IGuideAnimationHandler : IAnimationHandler
    {
        bool ShouldChangeAnimationState { get; set; }
    }
}

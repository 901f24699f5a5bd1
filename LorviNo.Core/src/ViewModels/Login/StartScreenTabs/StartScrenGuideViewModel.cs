/*
 * Base for the start-screen guide pages. The constructor registers an
 * AnimationStateChangeRequestedMessageObserver with the page itself as the animation handler, and
 * AnimationState raises a change notification on every set.
 */
using LorviNo.Core.Messenging.Observers.Start;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login.StartScreenTabs
{
    public abstract class StartScrenGuideViewModel : BaseApplicationMvxViewModel<string>, IAnimationHandler
    {
        
        private bool _animationState;

        protected StartScrenGuideViewModel()
        {
            MessageObservers.AddObservers(new AnimationStateChangeRequestedMessageObserver(this));
        }

        public bool AnimationState
        {
            get => _animationState;
            set
            {
                _animationState = value;
                // Notifies on every assignment, with no equality check.
                RaisePropertyChanged(() => AnimationState);
            }
        }
    }
}

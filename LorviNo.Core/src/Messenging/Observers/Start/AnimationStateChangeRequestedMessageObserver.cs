/*
 * Each animation state change request sets the AnimationState of the handler given at construction
 * to the request's Running value.
 */
using LorviNo.Core.Messenging.Messages.Start;
using LorviNo.Core.ViewModels.Login.StartScreenTabs;

namespace LorviNo.Core.Messenging.Observers.Start
{
    public class AnimationStateChangeRequestedMessageObserver : Base.MvxMessageObserver<AnimationStateChangeRequestMessage>
    {
        private readonly IAnimationHandler _animationHandler;
        
        /// <summary>
        /// Any IAnimationHandler can be passed in, because the observer only ever writes its
        /// AnimationState.
        /// </summary>
        public AnimationStateChangeRequestedMessageObserver(IAnimationHandler animationHandler) : base(false)
        {
            _animationHandler = animationHandler;
        }

        protected override void OnMessageArrived(AnimationStateChangeRequestMessage messageToHandle)
        {
            _animationHandler.AnimationState = messageToHandle.Running;
        }
    }
}

/*
 * Declares a single readable and writable boolean animation state.
 */
using MvvmCross.Commands;

namespace LorviNo.Core.ViewModels.Login.StartScreenTabs {
    public interface IAnimationHandler {
        bool AnimationState { get; set; }
    }
}

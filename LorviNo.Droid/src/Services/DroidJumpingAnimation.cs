/*
 * Raises a view by a fixed height and then returns it, in two timed halves. The return leg starts
 * from the end action of the rise. A null view makes Animate do nothing.
 */
using Android.Views;
using LorviNo.Core.Interfaces;
using LorviNo.Droid.Common.Views;

namespace LorviNo.Droid.Services
{
    /// <summary>
    /// Makes a view jump once: up by its jump height and back down.
    /// </summary>
    public class DroidJumpingAnimation : IJumpingAnimation
    {
        private const float JumpHeight = 40f;
        private const long HalfJumpDuration = 150;

        private readonly View _view;

        public DroidJumpingAnimation(View view)
        {
            _view = view;
        }

        public void Animate()
        {
            // A negative TranslationY moves the view up. The end action then animates it back to a
            // translation of 0, so one jump is two halves of 150 each, 300 in all.
            _view?.Animate()
                 .TranslationY(-JumpHeight)
                 .SetDuration(HalfJumpDuration)
                 .WithEndAction(new RunnableActionWrapper(() => _view.Animate().TranslationY(0).SetDuration(HalfJumpDuration).Start()))
                 .Start();
        }
    }
}

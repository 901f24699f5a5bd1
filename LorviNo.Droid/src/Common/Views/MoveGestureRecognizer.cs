using Android.Views;
using LorviNo.Core.Interfaces;

namespace LorviNo.Droid.Common.Views
{
    /// <summary>
    /// Hands the touches of a drawing canvas to its callback as down, move and up with the touch
    /// position in the view.
    /// </summary>
    public class MoveGestureRecognizer : Java.Lang.Object, View.IOnTouchListener
    {
        private readonly IGestureRecongnizerCallback _callback;

        public MoveGestureRecognizer(IGestureRecongnizerCallback callback)
        {
            _callback = callback;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _callback.OnGesture(MoveType.Down, e.GetX(), e.GetY());
                    return true;
                case MotionEventActions.Move:
                    _callback.OnGesture(MoveType.Move, e.GetX(), e.GetY());
                    return true;
                case MotionEventActions.Up:
                    _callback.OnGesture(MoveType.Up, e.GetX(), e.GetY());
                    return true;
                default:
                    return false;
            }
        }
    }
}

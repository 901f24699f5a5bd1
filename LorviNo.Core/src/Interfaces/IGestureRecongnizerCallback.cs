/*
 * Gesture callback reporting a down, move or up phase with X and Y offsets.
 */
namespace LorviNo.Core.Interfaces
{
  public interface IGestureRecongnizerCallback
  {
    void OnGesture(MoveType moveType, float offsetX, float offsetY);
  }

  public enum MoveType
  {
    Down,
    Move,
    Up
  }
}

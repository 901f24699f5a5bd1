/*
 * Accepts a drawing as the task command model's File type.
 */
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Interfaces
{
  public interface IDrawingReceiver
  {
    void SetDrawing(File file);
  }
}

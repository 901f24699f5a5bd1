/*
 * Contract with a single parameterless animation trigger named Animate.
 */
namespace LorviNo.Core.Interfaces
{
  public interface IJumpingAnimation
  {
    void Animate();
  }
}

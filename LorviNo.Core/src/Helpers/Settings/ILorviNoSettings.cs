/*
 * Settings contract exposing a single read-only IsWorker flag.
 */
namespace LorviNo.Core.Helpers.Settings
{
  public interface ILorviNoSettings
  {
    bool IsWorker { get; }
  }
}

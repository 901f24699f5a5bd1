/*
 * Tells whether a file comes from the backend (0) or from local storage (1).
 */
namespace LorviNo.Core.Models.Tasks.Command
{
  public enum FileSource
  {
      Backend = 0, 
      Local = 1,
  }
}

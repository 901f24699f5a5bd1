/*
 * Three-level rating of help: good, neutral or bad.
 */
namespace LorviNo.Core.Models.Help
{
  public enum HelpRate
  {
    Good,
    Neutral,
    Bad
  }
}

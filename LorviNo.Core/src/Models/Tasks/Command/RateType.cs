/*
 * Rating styles, each stored in one byte: Default 0, StarV1 1, StarV2 2, Face 3.
 */
namespace LorviNo.Core.Models.Tasks.Command
{
  public enum RateType : byte
  {
    Default,
    StarV1,
    StarV2,
    Face
  }
}

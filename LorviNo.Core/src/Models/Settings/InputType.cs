/*
 * Field input kinds, Text and Number, where String is an alias of Text.
 */
namespace LorviNo.Core.Models.Settings
{
  public enum InputType
  {
    Text,
    Number,
    String = Text
  }
}

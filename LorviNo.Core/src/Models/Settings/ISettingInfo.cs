/*
 * Describes an editable setting with a title, minimum and maximum value lengths, required and
 * enabled flags, a validity check, a clear action and a validity-change event.
 */
using System;

namespace LorviNo.Core.Models.Settings
{
  public interface ISettingInfo
  {
    string Title { get; set; }
    int MinValueLength { get; set; }
    int MaxValueLength { get; set; }
    bool ValueIsValid { get; }
    bool Required { get; set; }
    bool Enabled { get; set; }
    void ClearValue();
    event EventHandler<string> OnValidStateIsChange;
  }
}

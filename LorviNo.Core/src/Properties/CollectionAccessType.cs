/*
 * Collection access flags. UpdatedContent equals 6 because it includes the ModifyExistingContent
 * bit, which is 2.
 */
using System;

namespace LorviNo.Core.Properties
{
  [Flags]
  public enum CollectionAccessType
  {
    None = 0,
    Read = 1,
    ModifyExistingContent = 2,
    UpdatedContent = ModifyExistingContent | 4
  }
}

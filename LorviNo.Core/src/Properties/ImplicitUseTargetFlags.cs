/*
 * Implicit-use target flags. Default equals Itself (1), and WithMembers is 3.
 */
using System;

namespace LorviNo.Core.Properties
{
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members
  }
}

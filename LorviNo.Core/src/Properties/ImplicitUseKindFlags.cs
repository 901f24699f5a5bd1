/*
 * Implicit-use kind flags. Default combines Access, Assign and fixed-signature instantiation into
 * 7, and it excludes the no-fixed-signature flag.
 */
using System;

namespace LorviNo.Core.Properties
{
  [Flags]
  public enum ImplicitUseKindFlags
  {
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8
  }
}

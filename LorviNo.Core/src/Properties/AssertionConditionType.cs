/*
 * Condition kinds for assertion annotations, with fixed values from 0 to 3.
 */
namespace LorviNo.Core.Properties
{
  public enum AssertionConditionType
  {
    IS_TRUE = 0,
    IS_FALSE = 1,
    IS_NULL = 2,
    IS_NOT_NULL = 3
  }
}

/*
 * Any dropdown entry, exposing just a read-only Name for display.
 */
namespace LorviNo.Core.Models.Settings
{
  public interface IDropdownItem
  {
    string Name { get; }
  }
}

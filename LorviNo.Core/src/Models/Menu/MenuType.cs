/*
 * Identifies each menu entry, from Wallet to MultiAccount, eleven in all.
 */
namespace LorviNo.Core.Models.Menu
{
  public enum MenuType
  {
    Wallet,
    Learning,
    Help,
    Settings,
    Profile,
    Notifications,
    Info,
    FuelHistory,
    History,
    Rules,
    MultiAccount
  }
}

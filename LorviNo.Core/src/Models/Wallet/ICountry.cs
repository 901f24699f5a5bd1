/*
 * A country with a settable display name and a flag image URL.
 */
namespace LorviNo.Core.Models.Wallet
{
  public interface ICountry
  {
    string Name { get; set; }

    string FlagUrl { get; set; }
  }
}

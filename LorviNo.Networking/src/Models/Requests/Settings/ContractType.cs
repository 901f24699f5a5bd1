/*
 * Two contract kinds; Agreement and Company are aliases for 0 and 1.
 */
namespace LorviNo.Networking.Models.Requests.Settings
{
    public enum ContractType
    {
        Mandate,
        SelfEmployment,
        Agreement = Mandate,
        Company = SelfEmployment
    }
}

/*
 * Contract for stored entities: each has a settable string MobileId.
 */
namespace LorviNo.Database.Models.Base
{
    public interface IDtoEntity
    {
        string MobileId { get; set; }
    }
}

namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// What the real-time recognition step reads.
    /// </summary>
    public enum RTRType
    {
        NONE = 0,
        Fuel = 1,
        EU = 2,
        RU = 3,
        Ai = 4
    }
}

namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// Status of a worker's finished task, as the server sends it.
    /// </summary>
    public enum TaskStatus
    {
    }
}

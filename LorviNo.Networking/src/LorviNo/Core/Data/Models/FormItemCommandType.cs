namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// Kind of a field of a form step, as the server sends it.
    /// </summary>
    public enum FormItemCommandType : byte
    {
    }
}

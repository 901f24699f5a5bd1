/*
 * Two button styles; the singular names are aliases for Stars (0) and Faces (1).
 */
namespace LorviNo.Networking.Models.Responses.Tasks.Command
{
    public enum ButtonType
    {
        Stars,
        Faces,
        Star = Stars,
        Face = Faces
    }
}

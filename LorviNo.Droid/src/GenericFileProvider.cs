/*
 * Empty subclass of the AndroidX FileProvider that inherits all its behaviour unchanged.
 */
using AndroidX.Core.Content;

namespace LorviNo.Droid
{
    public class GenericFileProvider : FileProvider
    {
    }
}

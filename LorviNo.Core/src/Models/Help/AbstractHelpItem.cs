/*
 * Base for help list entries, each of which must report an integer id.
 */
using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Help
{
    public abstract class AbstractHelpItem : BindableObject
    {
        public abstract int ReturnId();
    }
}

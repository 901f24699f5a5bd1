/*
 * Holds a single integer identifier as a settable property.
 */
using MvvmCross.ViewModels;

namespace LorviNo.Core.ViewModels.Help
{
    public class HelpId
    {
        public int Id { get; set; }
    }
}

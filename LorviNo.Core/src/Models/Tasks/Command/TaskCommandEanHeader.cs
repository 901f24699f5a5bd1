/*
 * Heads an EAN section with a product id and name flags. FoundInDatabase starts true, and
 * ShowOrAddName is true if either flag is set, so ShowName false with AddName true gives true.
 */
namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommandEanHeader : TaskCommand
    {
        public TaskCommandEanHeader()
        {
            OptionType = LorviNo.Core.Models.Tasks.OptionType.EanTitle;
        }

        public override bool IsExpandableCommand => false;

        public int ProductId { get; set; }

        public bool FoundInDatabase { get; set; } = true;

        public bool AddName { get; set; }

        public bool ShowName { get; set; }

        public bool ShowOrAddName => ShowName || AddName;
    }
}

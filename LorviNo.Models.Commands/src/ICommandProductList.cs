/*
 * Settings contract for a command product list: a source URL plus, for price, number, yes/no,
 * photo and description, a presence flag, a needed flag and a label.
 */
namespace LorviNo.Models.Commands
{
    public interface ICommandProductList
    {
        string SourceDataUrl { get; set; }

        bool HasPrice { get; set; }

        bool IsPriceNeeded { get; set; }

        string PriceLabel { get; set; }

        bool HasNumber { get; set; }

        bool IsNumberNeeded { get; set; }

        string NumberLabel { get; set; }

        bool HasYesNo { get; set; }

        bool IsYesNoNeeded { get; set; }

        string YesNoLabel { get; set; }

        bool HasPhoto { get; set; }

        bool IsPhotoNeeded { get; set; }

        string PhotoLabel { get; set; }
                
        bool HasDescription { get; set; }

        bool IsDescriptionNeeded { get; set; }

        string DescriptionLabel { get; set; }

        /// <summary>
        /// Unlike the groups above, the comment field has only a presence flag, with no needed flag
        /// or label.
        /// </summary>
        bool HasCommentField { get; set; }
    }
}

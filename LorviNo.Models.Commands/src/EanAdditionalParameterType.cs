/*
 * Byte-backed kinds of additional parameter; the last three names are aliases.
 */
namespace LorviNo.Models.Commands
{
    public enum EanAdditionalParameterType: byte
    {
        Price = 0,
        Number = 1,
        Text = 2,        
        Checkbox = 3,
        Photo = 4,
        LongText = 5,
        /// <summary>
        /// Aliases share values, so either name converts to the same number.
        /// </summary>
        Yes_No = Checkbox,
        Count = Number,
        ShortText = Text
    }
}

/*
 * Plain holder of identity and tax details: second name, Pesel, document type and number,
 * citizenship, tax residence and tax office code.
 */
namespace LorviNo.Core.Models.Settings.User
{
    public class TaxOffice
    {
        public string SecondName { get; set; }
        public string Pesel { get; set; }
        public string DocumentType { get; set; }
        public string IdentitySeriesAndNumber { get; set; }
        public string Citizenship { get; set; }
        public string TaxResidence { get; set; }
        public string TaxOfficeCode { get; set; }
    }
}

/*
 * Holds the user's identity and tax details as one flat object. The using brings in DateTime for
 * the optional birth date. The nullable enum fields (settlement, employment status, handicap
 * level) and DateOfBirth stay null when unset, while the two bool flags default to false.
 */
using System;

namespace LorviNo.Networking.Models.Requests.Settings
{
    /// <summary>
    /// The user's tax and social insurance data.
    /// </summary>
    public class TaxOfficeApiModel
    {
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string LastName { get; set; }
        public string Citizenship { get; set; }
        public bool IsPolishResident { get; set; }
        public string Pesel { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string DocumentType { get; set; }
        public string DocumentCode { get; set; }
        public string OfficeCode { get; set; }
        public string NfzCode { get; set; }
        public ContractType? SettlementType { get; set; }
        public EmploymentType? EmploymentStatus { get; set; }
        public bool IsHandicapped { get; set; }
        public HandicapType? HandicapLevel { get; set; }
    }
}

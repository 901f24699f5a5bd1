/*
 * Plain holder of insurance and payment details, including bank data, a school code, work
 * experience and a list of statement strings.
 */
using System.Collections.Generic;

namespace LorviNo.Core.Models.Settings.User
{
    public class SocialSecurity
    {
        public string Nfz { get; set; }
        public string PaymentType { get; set; }
        public string BankAccountNumber { get; set; }
        public string BankName { get; set; }
        public string SchoolCode { get; set; }
        public string WorkExperience { get; set; }
        public List<string> Statements { get; set; }
    }
}

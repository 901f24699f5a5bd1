/*
 * Presentation model for count commands, holding the allowed range and the chosen option. Parse
 * fills the range from the settings dictionary, and Initialized checks the option whose Text
 * equals the stored answer, so the answer is option text rather than an id.
 */
using System;
using System.Linq;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.Count)]
    public class TaskCommandCountPresentationModel : TaskCommanOptionPresentationModel
    {
        private string _answer;
        
        public int MinFieldValue { get; set; }
        
        /// <summary>
        /// Stays 10 when the settings have no parsable MaxFieldValue.
        /// </summary>
        public int MaxFieldValue { get; set; } = 10;
        
        public string IsChecked { get; set; }
        
        public override string Answer
        {
            get => SelectedOption?.Text;
            set => base.Answer = _answer = value;
        }

        public override void Parse(System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            dictionary.TryGetValue("MinFieldValue", out string minFieldValueValue);
            dictionary.TryGetValue("MaxFieldValue", out string maxFieldValueValue);
            
            ParseMinMax(minFieldValueValue, maxFieldValueValue);
        }

        public override void Initialized()
        {
            // Exact, case-sensitive text match; a null or unmatched answer checks nothing.
            var count = Options.FirstOrDefault(o => o.Text == _answer);
            if (count is null)
                return;

            count.IsChecked = true;
        }
        
        private void ParseMinMax(string minStr, string maxStr)
        {
            // Missing or non-numeric values keep the current bound.
            if (int.TryParse(minStr, out int min))
            {
                MinFieldValue = min;
            }
            if (int.TryParse(maxStr, out int max))
            {
                MaxFieldValue = max;
            }
        }
    }
}

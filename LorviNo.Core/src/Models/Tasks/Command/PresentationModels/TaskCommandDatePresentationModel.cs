/*
 * Presentation model for date and time commands: Initialized parses the stored answer into
 * SelectedDate, and Answer formats SelectedDate according to the CheckDate and CheckHour flags.
 */
using System;
using LorviNo.Core.Data.Models;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    [TaskCommandPresentationModel(CommandType.DateTime)]
    public class TaskCommandDatePresentationModel : BaseTaskCommandPresentationModel
    {
        private string _answer;
        
        public bool CheckHour { get; set; }
        
        public bool CheckDate { get; set; }
        
        public DateTimeOffset DateMin { get; set; }
        
        public DateTimeOffset DateMax { get; set; }
        
        public DateTime SelectedDate { get; set; }


        public override string Answer
        {
            get
            {
                
                // Date only gives "dd.MM.yyyy", time only gives the culture's short time, and both
                // or neither give the default full DateTime text.
                if (CheckDate && !CheckHour)
                {
                    return SelectedDate.ToString("dd.MM.yyyy");
                }
                if (!CheckDate && CheckHour)
                {
                    return SelectedDate.ToString("t");
                }
                return SelectedDate.ToString();
            }

            set
            {
                _answer = value;
            }
        }

        public override void Initialized()
        {
            // Parsing uses the current culture; text that fails to parse leaves SelectedDate
            // unchanged.
            if(DateTime.TryParse(_answer, out DateTime value))
            {
                SelectedDate = value;
            }
        }
    }
}

/*
 * Number step whose answer text is stored in the presentation model. It is complete when the
 * answer parses as a whole number between MinValue and MaxValue inclusive, or, for PESEL fields,
 * when it passes the insurance number check. Every property change notification recomputes
 * IsCompleted. NextCommand proceeds only when the value is valid and otherwise shows an error
 * sidebar. CheckValueCommand shows the same error without proceeding.
 */
using Newtonsoft.Json;
using System.Numerics;
using System.Windows.Input;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Helpers.Settings;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using static MvvmCross.Mvx;
using static LorviNo.Core.Models.Tasks.OptionType;


namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.TaskSubCommandNumber)]
    public class TaskCommandNumber : TaskCommand<TaskCommandNumberPresentationModel>, IResponseToApi
    {
        private string _answer = null;

        public TaskCommandNumber()
        {
            OptionType = Number;
        }

        /// <summary>
        /// BigInteger bounds allow limits beyond the range of long.
        /// </summary>
        public BigInteger MinValue
        {
            get => Model.MinFieldValue;
            set => Model.MinFieldValue = value;
        }
        public BigInteger MaxValue
        {
            get => Model.MaxFieldValue;
            set => Model.MaxFieldValue = value;
        }
        public string Hint { get; set; }
        public string Answer
        {
            get => Model.Answer;
            set
            {
                if (value == _answer)
                {
                    return;
                }
                Model.Answer = value;

                OnPropertyChanged(null);
                OnPropertyChanged(nameof(IsAnswerEmpty));
                OnPropertyChanged(nameof(IsValueInRange));
            }
        }
        /// <summary>
        /// For PESEL fields the insurance number check replaces the range check entirely.
        /// </summary>
        public bool IsValueInRange => Model.IsPesel ? IsPeselValid : CheckCompleted;


        [JsonIgnore]
        public ICommand NextCommand => new MvxExceptionGuardedCommand(() =>
        {
            if (IsValueInRange)
            {
                ProceedCommand.Execute();
            }
            else
            {
                ShowOutOfBoundsError();
            }

        });

        private void ShowOutOfBoundsError()
        {
            // The error message depends on the PESEL flag, so a PESEL field reports a wrong PESEL
            // instead of an out-of-range number.
            if (Model.IsPesel)
            {
                ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
                {
                    Title = UserInterface.ErrorOccured, Message = UserInterface.CApp_WrongPesel, Duration = 4000,
                    SidebarType = SidebarType.Error
                }));
            }
            else
            {
                ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, new SidebarPresentationData
                {
                    Title = UserInterface.ErrorOccured, Message = UserInterface.Number_OutOfBounds, Duration = 4000,
                    SidebarType = SidebarType.Error
                }));
            }
        }

        [JsonIgnore]
        public override ICommand CheckValueCommand => new MvxExceptionGuardedCommand(() =>
        {
            // No error is shown while input is disabled.
            if (!InputDisabled && !IsValueInRange)
            {
                ShowOutOfBoundsError();
            }
        });

        public bool IsAnswerEmpty => string.IsNullOrEmpty(Answer);

        /// <summary>
        /// Example with MinValue 1 and MaxValue 10: "7" passes, "12" fails, and "", "abc" or "3.5"
        /// fail because TryParse rejects them.
        /// </summary>
        private bool CheckCompleted => BigInteger.TryParse(Answer, out BigInteger answer) && answer >= MinValue && answer <= MaxValue;
        private bool IsPeselValid =>
            !string.IsNullOrEmpty(Answer) && LegalSettingsValidators.IsValidInsuranceNumber(Answer);
        public string HintText =>
            "0";

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Because this runs on every notification, including the ones raised by the Answer
            // setter, completion follows each edit.
            IsCompleted = IsValueInRange;
        }

        
        public string Response()
        {
            // Returns null when there is no answer.
            return Answer?.ToString();
        }
    }
}

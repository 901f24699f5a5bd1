/*
 * Drives a two-option yes/no question: the first option stands for yes and the second for no, and
 * selecting one clears the other. Outside summary mode the choice lives in the presentation model,
 * while in summary mode it is read from the options' checked flags. Each change of selection runs
 * VerifyIsCompleted. After a short pause, that method collapses the command and fires
 * ProceedCommand unless a later change, summary mode or an additional comment stops it. When both
 * options point to the same next command, ShouldIgnorePath reports that the answer does not change
 * the path.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Models.Commands;
using Xamarin.Essentials;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandBool)]
    public class TaskCommandBool : TaskCommandOptions<TaskCommandBoolPresentationModel, SelectableOption>, IResponseToApi
    {
        public override void InitBase(TaskCommandBoolPresentationModel model)
        {
            // The Bool option type is assigned here, before base.InitBase, while the other
            // commands in this folder set it in their constructors.
            OptionType = OptionType.Bool;
            base.InitBase(model);

            // A missing first or second option gives no assigned command id.
            var firstOptionCommandId = Options.ElementAtOrDefault(0)?.AssignedCommandId;
            var secondOptionCommandId = Options.ElementAtOrDefault(1)?.AssignedCommandId;

            // Two missing ids are both null and compare equal, so with no options the path also
            // counts as not diverging. For example, ids 7 and 7 give true, and 7 and 9 give false.
            if (firstOptionCommandId == secondOptionCommandId)
            {
                PathDoNotDiverge = true;
            }
        }

        public bool PathDoNotDiverge { get; private set; }

        public string YesTitle
        {
            get
            {
                if (Options.Any())
                {
                    // Falls back to the localized yes label when the first option has no text;
                    // NoTitle does the same with the second option.
                    if (!string.IsNullOrEmpty(Options[0]?.Text))
                        return Options[0]?.Text;
                }

                return UserInterface.UppercaseYes;
            }
        }

        public string NoTitle
        {
            get
            {
                if (Options.Any())
                {
                    if (!string.IsNullOrEmpty(Options[1]?.Text))
                        return Options[1]?.Text;
                }

                return UserInterface.UppercaseNo;
            }
        }

        public override bool ShouldIgnorePath => PathDoNotDiverge;

        public bool YesSelected
        {
            get
            {
                if (IsSummaryCommand && Options.Any())
                {
                    return Options[0].IsChecked;
                }

                return Model.YesSelected;
            }
            set
            {
                if (value == Model.YesSelected) return;

                if (InputDisabled)
                {
                    return;
                }

                Model.YesSelected = value;
                // The option is found by its title, so an option with empty text is looked up by
                // the fallback label instead.
                SetCheckedForOptionWithText(YesTitle, value);

                // Clearing No goes through its own setter, which leaves Yes alone because it is
                // called with false. Both notifications are then raised here since either flag may
                // have changed.
                if (value && NoSelected)
                {
                    NoSelected = false;
                }

                OnPropertyChanged();
                OnPropertyChanged(nameof(NoSelected));
                VerifyIsCompleted();
            }
        }

        public override bool InputDisabled
        {
            // Summary commands never report input as disabled, so their setters still run.
            get => !IsSummaryCommand && base.InputDisabled;
            set => base.InputDisabled = value;
        }

        public bool NoSelected
        {
            get
            {
                if (IsSummaryCommand && Options.Any())
                {
                    return Options[1].IsChecked;
                }

                return Model.NoSelected;
            }
            set
            {
                if (value == Model.NoSelected) return;

                if (InputDisabled)
                {
                    return;
                }

                Model.NoSelected = value;
                SetCheckedForOptionWithText(NoTitle, value);

                if (value && YesSelected)
                {
                    YesSelected = false;
                }

                OnPropertyChanged();
                OnPropertyChanged(nameof(YesSelected));
                VerifyIsCompleted();
            }
        }

        private void SetCheckedForOptionWithText(string text, bool value)
        {
            var option = Options.FirstOrDefault(o => o.Text == text);
            if (option != null)
            {
                option.IsChecked = value;
            }
        }

        private int _verifyVersion;

        private async void VerifyIsCompleted()
        {
            // Each call takes a new version, and after the delay only the most recent call may
            // proceed. Tapping Yes then No within 600 ms therefore proceeds once, for No.
            var version = ++_verifyVersion;
            IsCompleted = YesSelected || NoSelected;

            if (IsGroupCommand || IsSummaryCommand || IsCompleted == false)
            {
                return;
            }

            await Task.Delay(600);

            // State is checked again because it may have changed during the delay.
            if (version != _verifyVersion || !IsCompleted || IsSummaryCommand || HasAdditionalComment)
            {
                return;
            }

            IsExpanded = false;
            ProceedCommand.Execute(null);
        }

        public string Response()
        {
            return Model.Answer;
        }
    }
}

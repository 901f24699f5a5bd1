/*
 * Backs a test screen where two selection flags exclude each other, the text entered decides
 * whether the Yes button is disabled, and the Yes command toggles whether the No button is
 * disabled.
 */
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Main
{
    public class CustomButtonTestViewModel : BaseApplicationMvxViewModel<string>
    {
        private bool _yesSelected;
        private bool _noSelected;
        private bool _noDisabled;
        private string _text;

        public ICommand YesCommand => new MvxCommand(YesAction);
        public ICommand NoCommand => new MvxCommand(NoAction);

        /// <summary>
        /// Computed on every read rather than stored, so the Text setter raises its change
        /// notification to make bindings re-read it; a null or empty Text gives true.
        /// </summary>
        public bool YesDisabled => string.IsNullOrEmpty(Text);
        public bool NoDisabled
        {
            get => _noDisabled;
            set
            {
                SetProperty(ref _noDisabled, value);
            }
        }

        public bool YesSelected
        {
            get => _yesSelected;
            set
            {
                SetProperty(ref _yesSelected, value);
                // Only a true value clears the other flag, so at most one is selected; setting
                // that flag to false triggers nothing further, which stops the two setters from
                // recursing.
                if (value) NoSelected = false;
            }
        }

        public bool NoSelected
        {
            get => _noSelected;
            set
            {
                SetProperty(ref _noSelected, value);
                if (value) YesSelected = false;
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                SetProperty(ref _text, value);
                RaisePropertyChanged(() => YesDisabled);
                RaisePropertyChanged(() => NoDisabled);
            }
        }

        private void YesAction()
        {
            // Each run of the Yes command flips this flag, so two presses restore the original
            // state.
            NoDisabled = !NoDisabled;
        }

        private void NoAction()
        {

        }
    }
}

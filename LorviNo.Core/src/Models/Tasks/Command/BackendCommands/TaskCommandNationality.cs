/*
 * Backend task command for picking a nationality. Its command opens a selection screen with a
 * callback, which stores the pick, refreshes the bound properties and marks the task complete.
 * Response then reports the chosen code to the API.
 */
namespace LorviNo.Core.Models.Tasks.Command.BackendCommands
{
    using System;
    using System.Windows.Input;
    using MvvmCross;
    using MvvmCross.Navigation;
    using LorviNo.Core.Commands.Base;
    using LorviNo.Core.Models.Tasks.Command.PresentationModels;
    using LorviNo.Core.ViewModels.Corona;
    using LorviNo.Models.Commands;
    using CommandType = LorviNo.Core.Data.Models.CommandType;
    using ResourceUIStrings = LorviNo.Core.Resources.UserInterface;

    [BackendCommand(CommandType.AnswerNationalityCommandId)]
    public class TaskCommandNationality : TaskCommand<TaskCommandNationalityPresentationModel>, IResponseToApi
    {
        /// <summary>
        /// Falls back to the localized prompt when nothing is chosen or the chosen name is empty.
        /// </summary>
        public string SelectedNationalityName =>
            string.IsNullOrEmpty(_selectedNationality?.Name) ? ResourceUIStrings.Corona_ChooseNationality :
            _selectedNationality.Name;

        public bool IsSelected => _selectedNationality != null;

        private Nationality _selectedNationality;

        public TaskCommandNationality() : base()
        {
            OptionType = Core.Models.Tasks.OptionType.Nationality;
        }

        /// <summary>
        /// Builds a new command on every read of the property.
        /// </summary>
        public ICommand SelectNationalityCommand => new MvxExceptionGuardedCommand(
            async () =>
            {
                var navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();

                // Returns quietly when no navigation service is available.
                if (navigationService is null)
                {
                    return;
                }

                await navigationService.Navigate<SelectNationalityViewModel, Action<Nationality>>(nationality =>
                {
                    _selectedNationality = nationality;
                    OnPropertyChanged(nameof(SelectedNationalityName));
                    OnPropertyChanged(nameof(IsSelected));
                    // A null result from the selection screen leaves the task incomplete.
                    IsCompleted = _selectedNationality != null;
                });
            });

        /// <summary>
        /// Without a selection the response is the literal "none".
        /// </summary>
        public string Response() => _selectedNationality?.Code ?? "none";
    }
}

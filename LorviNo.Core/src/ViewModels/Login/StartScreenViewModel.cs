/*
 * Drives the start-screen guide pager and its exits. ProceedToNextPageCommand increments
 * SelectedGuideIndex, which recomputes IsLastPage against GuidesCount. IsJaltedexLastPage decides
 * the next-button caption and re-raises NextButtonText whenever it changes. The login and register
 * commands open SignInViewModel or SignUpViewModel, then publish an animation state change with
 * false.
 */
using MvvmCross.Commands;
using LorviNo.Core.Configuration;
using LorviNo.Core.Messenging.Messages.Start;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Help;

namespace LorviNo.Core.ViewModels.Login
{
    public class StartScreenViewModel : BaseApplicationMvxViewModel<string>
    {
        #region Private fields

        /// <summary>
        /// Page count that IsLastPage compares against.
        /// </summary>
        private const int GuidesCount = 3;
        private const int JaltedexGuidesCount = 9;
        private int _selectedGuideIndex;
        private bool _isLastPage;
        private bool _isJaltedexLastPage;
        #endregion
        public StartScreenViewModel()
        {

        }

        #region Commands

        public IMvxCommand ProceedToLoginCommand => new MvxCommand(async () =>
        {
            await NavigateTo<SignInViewModel, string>(string.Empty);
            ServicesLocation.Messenger.Publish(new AnimationStateChangeRequestMessage(this, false));
        });

        public IMvxCommand ProceedToRegisterCommand => new MvxCommand(async () =>
        {
            await NavigateTo<SignUpViewModel, string>(string.Empty);
            ServicesLocation.Messenger.Publish(new AnimationStateChangeRequestMessage(this, false));
        });

        /// <summary>
        /// The index is incremented with no upper bound: going from 2 to 3 sets IsLastPage back to
        /// false.
        /// </summary>
        public IMvxCommand ProceedToNextPageCommand => new MvxCommand(async () =>
        {
            SelectedGuideIndex += 1;
        });
        #endregion
        #region Properties

        public int SelectedGuideIndex
        {
            get => _selectedGuideIndex;
            set
            {
                // Only a real change recomputes IsLastPage: index 1 gives 1+1==3, false, and index
                // 2 gives 2+1==3, true.
                if (SetProperty(ref _selectedGuideIndex, value))
                {
                    IsLastPage = SelectedGuideIndex + 1 == GuidesCount;
                }
            }
        }

        public bool IsLastPage
        {
            get => _isLastPage;
            set => SetProperty(ref _isLastPage, value);
        }

        public bool IsJaltedexLastPage
        {
            get => _isJaltedexLastPage;
            set
            {
                if (SetProperty(ref _isJaltedexLastPage, value))
                {
                    // NextButtonText is computed, so its change must be announced by hand whenever
                    // the flag changes.
                    RaisePropertyChanged(nameof(NextButtonText));
                }
            }
        }
        
        /// <summary>
        /// Shows the registration text on the last page and the next-button text otherwise.
        /// </summary>
        public string NextButtonText => IsJaltedexLastPage ? UserInterface.Registration : UserInterface.TaskInfoButton_Next;

        #endregion
    }
}

/*
 * Sign-in view model contract adding loading and rules-accepted flags to navigation.
 */
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Login {
    public interface ISignViewModel : INavigatingObject {
        bool IsLoadingInProgress { get; set; }

        bool RulesAccepted { get; set; }
    }
}

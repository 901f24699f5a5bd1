/*
 * An interface exposing only a read-only phone number.
 */
namespace LorviNo.Core.ViewModels.Login {
    public interface PhoneNumberViewModel {
        string PhoneNumber { get; }
    }
}

/*
 * Enumerates two contract kinds within settings: Agreement and Company.
 */
namespace LorviNo.Core.ViewModels.Settings {
    public enum Contract {
        Agreement,
        Company
    }
}

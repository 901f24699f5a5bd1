/*
 * Enumerates help search states, with separate SearchResults and NothingFound outcomes.
 */
namespace LorviNo.Core.ViewModels.Help {
    public enum SearchState {
        List,
        Active,
        SearchResults,
        NothingFound,
        Before
    }
}

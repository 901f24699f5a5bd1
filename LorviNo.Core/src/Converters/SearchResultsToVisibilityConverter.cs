/*
 * True only when the help search state is SearchResults; any other SearchState gives false.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;
using LorviNo.Core.ViewModels.Help;

namespace LorviNo.Core.Converters
{
    public class SearchResultsToVisibilityConverter : MvxValueConverter<SearchState, bool>
    {
        protected override bool Convert(SearchState value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == SearchState.SearchResults;
        }
    }
}

/*
 * Holds the text shown on a loading screen; it starts as an empty string.
 */
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Utilities
{
    public class LoadingScreenViewModel : BaseApplicationMvxViewModel<string>
	{
		public LoadingScreenViewModel()
		{
			LoadingScreenText = "";
		}

		public string LoadingScreenText { get; set; }
	}
}

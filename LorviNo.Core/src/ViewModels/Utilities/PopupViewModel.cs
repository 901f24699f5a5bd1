/*
 * Shows a popup whose title and message, with change notification, are copied from the
 * presentation data in Prepare. The cancel command closes the popup.
 */
using MvvmCross.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Utilities
{
	public class PopupViewModel : BaseApplicationMvxViewModel<PopupPresentationData>
	{
		private string _message;
		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		private string _title;
		public string Message
		{
			get => _message;
			set => SetProperty(ref _message, value);
		}

		public MvxCommand CancelCommand => new MvxExceptionGuardedCommand(() => Close());

		/// <summary>
		/// Prepare reads the parameter without a null check, so callers must pass presentation
		/// data.
		/// </summary>
		public override void Prepare(PopupPresentationData parameter)
		{
			Title = parameter.Title;
			Message = parameter.Message;
		}
	}
}

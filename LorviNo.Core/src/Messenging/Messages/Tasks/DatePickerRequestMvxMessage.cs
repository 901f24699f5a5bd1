/*
 * Carries a command id and two flags, checkHour and checkDate, exactly as given.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class DatePickerRequestMvxMessage: MvxMessage
	{
		public DatePickerRequestMvxMessage(object sender, string commandId, bool checkHour, bool checkDate) : base(sender)
		{
			CommandId = commandId;
			CheckHour = checkHour;
			CheckDate = checkDate;
		}

		public bool CheckHour { get; }
		public bool CheckDate { get; }
		/// <summary>
		/// This command id is a string, while CommandCompletedMessage uses an int.
		/// </summary>
		public string CommandId { get; }
	}
}

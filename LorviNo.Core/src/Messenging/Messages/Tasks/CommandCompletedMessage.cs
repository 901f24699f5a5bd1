/*
 * Carries a command id, command type and an answer of any type T.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class CommandCompletedMessage<T>: MvxMessage
	{
		/// <summary>
		/// Those three properties keep their default values (0, the enum's zero value, default T)
		/// unless they are set after construction.
		/// </summary>
		public CommandCompletedMessage(object sender) : base(sender)
		{

		}

		public int CommandId { get; set; }
		public OptionType CommandType { get; set; }
		public T Answer { get; set; }
	}
}

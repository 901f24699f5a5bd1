/*
 * Carries one light task model, stored as given and exposed read-only as TaskLight.
 */
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.Messenging.Messages.Tasks
{
	public class NavigateToTaskInfoMessage : MvxMessage
	{
		public TaskModelLight TaskLight { get; }

		public NavigateToTaskInfoMessage(object sender, TaskModelLight taskLight) : base(sender)
		{
			TaskLight = taskLight;
		}
	}
}

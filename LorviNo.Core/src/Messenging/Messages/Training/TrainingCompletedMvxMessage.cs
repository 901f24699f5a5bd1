/*
 * Carries a training id and a completion flag. MainViewTrainingCompletedObserver ignores messages
 * whose IsCompleted is false.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Training
{
	public class TrainingCompletedMvxMessage: MvxMessage
	{
		public TrainingCompletedMvxMessage(object sender, int finishedTrainingId, bool isCompleted) : base(sender)
		{
			TrainingId = finishedTrainingId;
			IsCompleted = isCompleted;
		}

		public int TrainingId { get; }
		public bool IsCompleted { get; }
	}
}

/*
 * Carries an id and a percentage as given. No range check is made, so values outside 0 to 100 pass
 * through unchanged.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Messages.Training
{
	public class TrainingPercentageChangedMvxMessage : MvxMessage
	{
		public TrainingPercentageChangedMvxMessage(object sender, int id, int percentage) : base(sender)
		{
			Id = id;
			Percentage = percentage;
		}

		public int Id { get; }
		public int Percentage { get; }
	}
}

/*
 * Shows one current achievement alongside a list of achievements passed in through Prepare as an
 * AchievementProgressItemData. Prepare copies the current item into a notifying property and
 * appends the list to an observable collection. ShowBlurRequestedMessage is a messenger message
 * that carries only its sender.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Achivements
{
    public class AchivementProgressViewModel : BaseApplicationMvxViewModel<AchivementProgressViewModel.AchievementProgressItemData>
    {
        private AchievementProgressItem _currentAchievementItem;
        
        public AchivementProgressViewModel()
        {
            // Created in the constructor, so bindings find a collection before Prepare runs.
            AchievementItems = new MvxObservableCollection<AchievementProgressItem>();
        }

        public override void Prepare(AchievementProgressItemData parameter)
        {
            CurrentAchievementItem = parameter.CurrentProgressItem;
            // AddRange appends without clearing, so a second Prepare adds the items again after
            // the first set.
            AchievementItems.AddRange(parameter.AchievementProgressItems);
        }


        public AchievementProgressItem CurrentAchievementItem
        {
            get { return _currentAchievementItem; }
            set
            {
                // SetProperty raises a change notification only when the new item differs from the
                // stored one.
                SetProperty(ref _currentAchievementItem, value);
            }
        }

        public MvxObservableCollection<AchievementProgressItem> AchievementItems { get; }

        public class AchievementProgressItemData
        {
            public AchievementProgressItem CurrentProgressItem { get; set; }
            public System.Collections.Generic.IList<AchievementProgressItem> AchievementProgressItems { get; set; }
        }

    }

    public class ShowBlurRequestedMessage : MvxMessage
    {
        public ShowBlurRequestedMessage(object sender) : base(sender) { }
    }
}

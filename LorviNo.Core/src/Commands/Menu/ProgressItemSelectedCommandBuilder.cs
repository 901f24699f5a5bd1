/*
 * Opens the achievement progress screen for a tapped progress item. The tapped item and the full
 * progress collection received at construction are packed into one AchievementProgressItemData and
 * passed as the navigation parameter, so the target screen gets both the whole list and the entry
 * to show first.
 */
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Models.Menu;
using LorviNo.Core.ViewModels.Achivements;

namespace LorviNo.Core.Commands.Menu
{
	public class ProgressItemSelectedCommandBuilder : AsyncGuardedCommandBuilder<AchievementProgressItem>
    {
        /// <summary>
        /// Holds the collection reference given to the constructor, so items added to or removed
        /// from it later are seen by the next navigation.
        /// </summary>
        private readonly MvxObservableCollection<AchievementProgressItem> _progressItems;
        private readonly ViewModels.Base.INavigatingObject _navigatingObject;

        public ProgressItemSelectedCommandBuilder(MvxObservableCollection<AchievementProgressItem> progressItems, ViewModels.Base.INavigatingObject navigatingObject)
        {
            _progressItems = progressItems;
            _navigatingObject = navigatingObject;
        }

        protected override Task ExecuteCommandAction(AchievementProgressItem item)
        {
            var data = new AchivementProgressViewModel.AchievementProgressItemData()
            {
                AchievementProgressItems = _progressItems,
                CurrentProgressItem = item
            };

            // The result of NavigateTo is not awaited, so the command returns its completed task
            // without waiting for navigation to finish.
            _navigatingObject.NavigateTo<AchivementProgressViewModel, AchivementProgressViewModel.AchievementProgressItemData>(data);

            return Task.FromResult(true);
        }
    }
}

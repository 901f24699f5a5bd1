/*
 * Drives the achievement section of the menu. The constructor fills fixed level entries and
 * summary rows. Expanding the item fetches the user's experience points from ISettingsService.
 * Setting CurrentPoints prunes passed levels and re-announces ProgressPercentage, which measures
 * progress between the first two remaining levels. AchievementProgressItem describes one level and
 * formats its subtitle, range and visible-task texts.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmCross.ViewModels;
using LorviNo.Core.Commands.Menu;
using LorviNo.Core.Services.Settings;
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.Models.Menu
{
    public class AchievementMenuItem : MenuItem
    {
        private readonly INavigatingObject _navigatingObject;
        private readonly ISettingsService _settingsService;
        private bool _expanded;
        private string _avatarUrl;
        private int _currentPoints;

        public AchievementMenuItem(string name, string iconName, MenuType type, INavigatingObject navigatingObject, ISettingsService settingsService) 
            : base(name, iconName, type)
        {
            _navigatingObject = navigatingObject;
            _settingsService = settingsService;

            ProgressItems = new MvxObservableCollection<AchievementProgressItem>();
            AchievementsData = new MvxObservableCollection<AchievementData>();


            // Called here so both collections are populated before any binding reads them.
            AddItems();
        }

        /// <summary>
        /// ProgressItems is cleared first, so a repeat call rebuilds the levels. AchievementsData
        /// is not cleared and gains three rows on each call.
        /// </summary>
        public void AddItems()
        {
            ProgressItems.Clear();
            // Levels are added in ascending Points order: 0, 3500, 5000, 6000, 8000, 10000.
            // RemoveLevels and ProgressPercentage rely on this order, treating index 0 as the
            // current level and index 1 as the next one.
            ProgressItems.Add(new AchievementProgressItem
            {
                HexColor = "88F3E2",
                Title = "Gładkoręki",
                Range = 2,
                IconName = "achievements_hands",
                Points = 0,
                VisibleTasksCount = 5
            });
            ProgressItems.Add(new AchievementProgressItem
            {
                HexColor = "FAE800",
                Title = "Wielki śmieszek",
                Range = 5,
                IconName = "achievements_clown",
                Points = 3500,
                VisibleTasksCount = 10
            });
            ProgressItems.Add(new AchievementProgressItem
            {
                HexColor = "FF6C74",
                Title = "Przyjaciel wesołego diabła",
                Range = 10,
                IconName = "achievements_devil",
                Points = 5000,
                VisibleTasksCount = 15
            });
            ProgressItems.Add(new AchievementProgressItem
            {
                HexColor = "007E4F",
                Title = "Szara eminencja",
                Range = 15,
                IconName = "achievements_alien",
                Points = 6000,
                VisibleTasksCount = 20
            });
            ProgressItems.Add(new AchievementProgressItem
            {
                HexColor = "4FA6FF",
                Title = "Mr. Robot",
                Range = 20,
                IconName = "achievements_robot",
                Points = 8000,
                VisibleTasksCount = 25
            });
            ProgressItems.Add(new AchievementProgressItem
            {
                HexColor = "673AB7",
                Title = "Stranger Things 2",
                Range = 30,
                IconName = "achievements_gorilla",
                Points = 10000,
                VisibleTasksCount = 30
            });


            // These rows hold fixed display strings and are not computed from user data.
            AchievementsData.Add(new AchievementData
            {
                DataType = AchievementData.AchievementDataType.Range,
                LeftValue = "4 km",
                RightValue = "20"
            });

            AchievementsData.Add(new AchievementData
            {
                DataType = AchievementData.AchievementDataType.Tasks,
                LeftValue = "12",
                RightValue = "1",
                Title = Resources.UserInterface.CommandCenter_MyTasks
            });

            AchievementsData.Add(new AchievementData
            {
                DataType = AchievementData.AchievementDataType.Trainings,
                LeftValue = "4",
                RightValue = "1",
                Title = Resources.UserInterface.Menu_Trainings
            });
        }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                // Returning early on an unchanged value means OnExpanded runs only on a
                // false-to-true change, once per expansion.
                if (value == _expanded)
                {
                    return;
                }

                _expanded = value;

                if (value)
                {
                    // OnExpanded is async void and is not awaited, so the notification below fires
                    // before the points arrive.
                    OnExpanded();
                }

                OnPropertyChanged(nameof(Expanded));
            }
        }


        private async void OnExpanded()
        {
            var response = await _settingsService.GetUserInfo();

            // On failure CurrentPoints keeps its previous value.
            if (!response.IsSuccess)
                return;

            // ExperiencePoints is read with .Value, so a successful response must carry a value.
            CurrentPoints = response.Results.ExperiencePoints.Value;
        }

        /// <summary>
        /// Progress between ProgressItems[0] and [1], capped at 100. With levels 3500 and 5000 and
        /// 4000 points: 500 / 1500 * 100 = 33. With fewer than two items the last level is reached
        /// and the result is 100.
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                if (ProgressItems.Count < 2)
                    return 100;

                var firstPoint = ProgressItems[0];
                var secondPoint = ProgressItems[1];

                // Math.Abs keeps the numerator non-negative below the first level. With a first
                // level of 3500 and 3000 points, this gives 500 and not -500.
                var userPoints = Math.Abs(CurrentPoints - firstPoint.Points);
                var levelPoints = secondPoint.Points - firstPoint.Points;
                var percentage = ((double)userPoints / levelPoints) * 100;


                if (percentage > 100)
                    percentage = 100;
 
                // The cast truncates, so 33.33 becomes 33.
                return (int)percentage;
            }
        }


        public int CurrentPoints
        {
            get => _currentPoints;
            set
            {
                if (value == _currentPoints)
                {
                    return;
                }

                _currentPoints = value;
                // Levels are pruned before the notifications, so ProgressPercentage is computed on
                // the trimmed list.
                RemoveLevels();
                OnPropertyChanged(nameof(CurrentPoints));
                OnPropertyChanged(nameof(ProgressPercentage));
            }
        }

        private void RemoveLevels()
        {
            // Levels strictly below the points count as passed. All but the highest passed level
            // are removed, which keeps that level at index 0 as the base for ProgressPercentage.
            // With 5500 points, 0, 3500 and 5000 are passed; 0 and 3500 are removed, leaving 5000,
            // 6000, 8000 and 10000.
            var itemsToRemove = ProgressItems.Where(p => p.Points < CurrentPoints).ToList();
            // Zero or one passed level leaves the list unchanged.
            if (itemsToRemove.Count <= 1)
            {
                return;
            }

            // Given the ascending order, Last is the highest passed level, which is kept.
            itemsToRemove.Remove(itemsToRemove.Last());
            ProgressItems.RemoveItems(itemsToRemove);
        }

        public MvxObservableCollection<AchievementData> AchievementsData { get; }

        public MvxObservableCollection<AchievementProgressItem> ProgressItems { get; }

        /// <summary>
        /// A new command is built on each read, with the live ProgressItems collection passed to
        /// it.
        /// </summary>
        public ICommand ProgressItemSelectedCommand => new ProgressItemSelectedCommandBuilder(ProgressItems, _navigatingObject).BuildCommand();

        public string AvatarUrl
        {
            get => _avatarUrl;
            set
            {
                if (value == _avatarUrl)
                {
                    return;
                }

                // Notifies only on an actual change.
                _avatarUrl = value;
                OnPropertyChanged(nameof(AvatarUrl));
            }
        }
    }

    /// <summary>
    /// One achievement level, with display texts derived from its numbers. Points 3500 and Range 5
    /// give the Subtitle "3500 (+5km)", and VisibleTasksCount 10 gives "+10".
    /// </summary>
    public class AchievementProgressItem
    {
        public string HexColor { get; set; }

        public string Title { get; set; }

        public string Subtitle => $"{Points} ({RangeText})";

        public int Range { get; set; }

        public string IconName { get; set; }

        public int Points { get; set; }

        public int VisibleTasksCount { get; set; }

        public string VisibleTasksCountText => $"+{VisibleTasksCount}";

        public string RangeText => $"+{Range}km";
    }
}

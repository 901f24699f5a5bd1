/*
 * Checks the app's value converters, looked up by the names that layouts bind them with. They
 * cover deadlines, days left, task cycles, prices, achievement tiles, wallet transactions and
 * count endings. One registry is filled once from the assembly holding
 * FloatToStringPriceConverter. Convert asks that registry for a converter and converts to string
 * under the current culture. Text turns an expected template into the text shown: it first
 * replaces {date} with the formatted date, then replaces each remaining {Name} with that string
 * from the UserInterface resources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using MvvmCross.Converters;
using LorviNo.Core.Converters;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses.Tasks;
using Xunit;
using static LorviNo.Core.Models.Menu.AchievementData;

namespace LorviNo.Tests
{
    /// <summary>
    /// The value converters with rules of their own, found by the names that the layouts bind them
    /// with. Expected texts name the app's strings as {Name}.
    /// </summary>
    public class ConverterRulesTests
    {
        /// <summary>
        /// Static so that the registry is filled only once, by the static constructor, for all
        /// tests.
        /// </summary>
        private static readonly MvxValueConverterRegistry Converters = new MvxValueConverterRegistry();

        static ConverterRulesTests()
        {
            // MvvmCross registers each converter under its type name without the Converter suffix,
            // so FloatToStringPriceConverter is found as "FloatToStringPrice".
            Converters.AddOrOverwriteFrom(typeof(FloatToStringPriceConverter).Assembly);
        }

        public ConverterRulesTests()
        {
            CoreApp.Start();
        }

        /// <summary>
        /// A completed task shows only its deadline's date, or nothing without one. An open task
        /// reads today when the server says so or the deadline is today, and the no-deadline text
        /// without one. A passed date gets the expired prefix, and the true parameter hides that
        /// prefix but keeps its space. A later date shows as the plain date.
        /// </summary>
        [Theory]
        [InlineData(TaskState.Completed, false, -2, false, "{date}")]
        [InlineData(TaskState.Completed, false, null, false, "")]
        [InlineData(TaskState.ReservationAvailable, true, null, false, "{CommandCenter_List_Date_today}")]
        [InlineData(TaskState.ReservationAvailable, false, 0, false, "{CommandCenter_List_Date_today}")]
        [InlineData(TaskState.ReservationAvailable, false, null, false, "{CommandCenter_List_Date_noDeadline}")]
        [InlineData(TaskState.ReservationAvailable, false, -2, false, "{PreciseTime_DeadlineExpired} {date}")]
        [InlineData(TaskState.ReservationAvailable, false, -2, true, " {date}")]
        [InlineData(TaskState.ReservationAvailable, false, 3, false, "{date}")]
        public void TaskDeadlineReadsTodayExpiredOrItsDate(TaskState state, bool serverSaysToday, int? deadlineInDays, bool hideExpired, string text)
        {
            // Deadlines are set at noon, so an offset of 0 falls on today's date whether or not
            // noon has passed.
            var deadline = deadlineInDays.HasValue ? DateTime.Today.AddDays(deadlineInDays.Value).AddHours(12) : (DateTime?)null;
            var task = new TaskModelLightResponse
            {
                IsTaskForToday = serverSaysToday,
                ExpirationDate = deadline,
                Cycles = new List<TaskCycleResponse>(),
                LocationResponse = new List<LocationResponse> { new LocationResponse { TaskLocationState = state } }
            }.ToPresentationModel();

            // The parameter is true only in the row that hides the expired prefix, and null
            // otherwise.
            var shown = Convert("PreciseTimeLeft", task, hideExpired ? (object)true : null);

            Assert.Equal(Text(text, deadline?.ToString("dd.MM.yyyy H:mm")), shown);
        }

        /// <summary>
        /// A missing or passed deadline reads no deadline, under one day reads today, one day the
        /// singular form and 26 days the plural form. 27 and 31 days read a month, and 40 days the
        /// date itself. Half days keep each count clear of a threshold while the test runs.
        /// </summary>
        [Theory]
        [InlineData(null, "{CommandCenter_List_Date_noDeadline}")]
        [InlineData(-2.0, "{CommandCenter_List_Date_noDeadline}")]
        [InlineData(0.5, "{CommandCenter_List_Date_today}")]
        [InlineData(1.5, "1 {CommandCenter_List_Date_oneday}")]
        [InlineData(26.5, "26 {CommandCenter_List_Date_manyDays}")]
        [InlineData(27.5, "{CommandCenter_List_Date_month}")]
        [InlineData(31.5, "{CommandCenter_List_Date_month}")]
        [InlineData(40.5, "{date}")]
        public void DaysLeftReadAsTodayDaysAMonthOrTheDate(double? daysLeft, string text)
        {
            // The count shown is whole days, so 26.5 shows 26.
            var deadline = daysLeft.HasValue ? DateTimeOffset.Now.AddDays(daysLeft.Value) : (DateTimeOffset?)null;

            Assert.Equal(Text(text, deadline?.ToString("dd.MM.yyyy")), Convert("DateToText", deadline));
        }

        /// <summary>
        /// A current cycle counts down: under a minute the minute text; 3 and 30 minutes with the
        /// prefix and the small or big minute form; 90 minutes the hour text; 3 and 6 hours the
        /// small or big hour form. A cycle not yet started shows nothing, and an ended one shows
        /// its end.
        /// </summary>
        [Theory]
        [InlineData(true, -60, 0.5, "{PreciseTime_Minute_Cycle}")]
        [InlineData(true, -60, 3.5, "{TimeLeft_Prefix}3 {PreciseTime_SmallMinute_Cycle}")]
        [InlineData(true, -60, 30.5, "{TimeLeft_Prefix}30 {PreciseTime_BigMinute_Cycle}")]
        [InlineData(true, -60, 90, "{PreciseTime_Hour_Cycle}")]
        [InlineData(true, -60, 180.5, "3 {PreciseTime_SmallHour_Cycle}")]
        [InlineData(true, -60, 360.5, "6 {PreciseTime_BigHour_Cycle}")]
        [InlineData(false, 60, 120, "")]
        [InlineData(false, -120, -60, "{Cycle_EndedAt} {date}")]
        public void CycleShowsItsTimeLeftWhileCurrentAndItsEndOnceOver(bool current, int startInMinutes, double endInMinutes, string text)
        {
            var now = DateTimeOffset.Now;
            var cycle = new TaskCycle
            {
                IsCurrent = current,
                StartHour = now.AddMinutes(startInMinutes),
                EndHour = now.AddMinutes(endInMinutes),
                FinishedHour = now.AddMinutes(endInMinutes)
            };

            // The expected end is FinishedHour in local time as hours and minutes.
            Assert.Equal(Text(text, cycle.FinishedHour.LocalDateTime.ToString("HH:mm")), Convert("CycleToFinishedOrFinishTime", cycle));
        }

        /// <summary>
        /// In these rows, prices show two decimals with the culture's separator. Typed digits read
        /// back as cents, so "1250" gives 12.5. "12345678" keeps only its first six digits and
        /// gives 1234.56, and "x" gives 0.
        /// </summary>
        [Theory]
        [InlineData("en-US", 12.5f, "12.50", "1250", 12.5f)]
        [InlineData("pl-PL", 12.5f, "12,50", "1250", 12.5f)]
        [InlineData("en-US", 3f, "3.00", "12345678", 1234.56f)]
        [InlineData("en-US", 0.05f, "0.05", "x", 0f)]
        public void PriceShowsTheMasksDecimalsAndReadsTypedDigitsIntoIt(string culture, float price, string shown, string typed, float read)
        {
            var converter = Converters.Find("FloatToStringPrice");
            var cultureInfo = new CultureInfo(culture);
            var previous = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = cultureInfo;
            try
            {
                // The culture is set on the thread and also passed to the converter, so both
                // sources agree.
                Assert.Equal(shown, converter.Convert(price, typeof(string), null, cultureInfo));
                Assert.Equal(read, converter.ConvertBack(typed, typeof(float), null, cultureInfo));
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }

        /// <summary>
        /// Each known type maps to its own pair of label strings and its own image. The undefined
        /// value 3 gets empty labels and no image.
        /// </summary>
        [Theory]
        [InlineData(AchievementDataType.Range, "{Achievements_Visibility}", "{Achievements_Availability}", "res:achievements_data_range.png")]
        [InlineData(AchievementDataType.Tasks, "{Achievements_Finished}", "{Achievements_NotFinished}", "res:achievements_data_tasks.png")]
        [InlineData(AchievementDataType.Trainings, "{Achievements_Trainings_Done}", "{Achievements_Trainings_Started}", "res:achievements_data_trainings.png")]
        [InlineData((AchievementDataType)3, "", "", "")]
        public void AchievementTileTakesItsLabelsAndImageFromItsType(AchievementDataType type, string left, string right, string image)
        {
            Assert.Equal(Text(left), Convert("AchievementDataTypeToLeftLabelText", type));
            Assert.Equal(Text(right), Convert("AchievementDataTypeToRightLabelText", type));
            Assert.Equal(image, Convert("AchievementDataTypeToResourceName", type));
        }

        /// <summary>
        /// Reward has its own label, while Prize, Voucher and Payoff share the withdrawn label, and
        /// Bonus gets an empty text.
        /// </summary>
        [Theory]
        [InlineData(TransactionType.Reward, "{Wallet_Transaction_Reward}")]
        [InlineData(TransactionType.Prize, "{Wallet_Transaction_Withdrawn}")]
        [InlineData(TransactionType.Voucher, "{Wallet_Transaction_Withdrawn}")]
        [InlineData(TransactionType.Payoff, "{Wallet_Transaction_Withdrawn}")]
        [InlineData(TransactionType.Bonus, "")]
        public void TransactionIsLabelledByItsType(TransactionType type, string label)
        {
            Assert.Equal(Text(label), Convert("TransactionTypeToString", type));
        }

        [Theory]
        [InlineData(TransactionType.In, "res:income_black.png")]
        [InlineData(TransactionType.Out, "res:outcome_black.png")]
        public void TransactionArrowPointsInForIncomeAndOutOtherwise(TransactionType type, string image)
        {
            // Built directly because it belongs to the Android assembly, which the registry was
            // not filled from.
            IMvxValueConverter arrow = new LorviNo.Droid.Converters.Wallet.TransactionTypeToResourceArrowNameConverter();
            Assert.Equal(image, arrow.Convert(type, typeof(string), null, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// For item counts, 1 takes the single ending, 4 the two-to-four ending, and 12 and 22 the
        /// ending for many. For points, -3 takes the two-to-four ending and 0 the ending for many.
        /// </summary>
        [Theory]
        [InlineData("ItemsNumberToText", 1, "1{HelpMenu_Results_SingleEnding}")]
        [InlineData("ItemsNumberToText", 4, "4{HelpMenu_Results_234Ending}")]
        [InlineData("ItemsNumberToText", 12, "12{HelpMenu_Results_AllEnding}")]
        [InlineData("ItemsNumberToText", 22, "22{HelpMenu_Results_AllEnding}")]
        [InlineData("NumberToPointsText", -3, "-3 {TaskTaskSidebar_PointsLost_234_endings}")]
        [InlineData("NumberToPointsText", 1, "1 {TaskTaskSidebar_PointsLost_single}")]
        [InlineData("NumberToPointsText", 0, "0 {TaskTaskSidebar_PointsLost_all_endings}")]
        public void CountTakesTheEndingOfOneOfTwoToFourOrOfMany(string converter, int count, string text)
        {
            Assert.Equal(Text(text), Convert(converter, count));
        }

        private static object Convert(string converter, object value, object parameter = null)
        {
            // Converts to string under the thread's current culture and passes the parameter
            // through unchanged.
            return Converters.Find(converter).Convert(value, typeof(string), parameter, CultureInfo.CurrentCulture);
        }

        private static string Text(string template, string date = null)
        {
            // {date} is replaced first, and a null date simply removes it. Each remaining {Name}
            // is looked up by name in the resource manager, and an empty template stays empty.
            return Regex.Replace(template.Replace("{date}", date), @"\{(\w+)\}", m => UserInterface.ResourceManager.GetString(m.Groups[1].Value));
        }
    }
}

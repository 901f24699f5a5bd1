/*
 * Collects a date, a time of day or both, depending on CheckDate and CheckHour. Tapping the field
 * publishes a picker request tagged with this command's id. The picked value comes back as a
 * DateSelectedMessage and is accepted only if the id matches and the value lies within MinDate and
 * MaxDate. Out-of-range picks show an error sidebar and leave the selection unchanged. The message
 * subscription is taken in CommandsInitialized and released in OnCommandRemovedFromCommandsList.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Models.Commands;

namespace LorviNo.Core.Models.Tasks.Command
{
    [BackendCommand(CommandType.CommandDateTime)]
    public class TaskCommandDate : TaskCommand<TaskCommandDatePresentationModel>, IResponseToApi
    {
        private MvxSubscriptionToken _token;
        private object _key = new object();
        private bool _doubleTapLock;

        public TaskCommandDate()
        {
            OptionType = OptionType.Date;
        }

        public override void CommandsInitialized()
        {
            // The token check keeps repeated initialization from subscribing twice.
            if (_token == null)
            {
                _token = ServicesLocation.Messenger.Subscribe<DateSelectedMessage>(DateSelected);
            }

            // A value already in range, such as one held in the model, completes the command at
            // once.
            if (Validate(SelectedDate))
            {
                IsCompleted = true;
            }

            base.CommandsInitialized();
        }

        private void DateSelected(DateSelectedMessage obj)
        {
            // Every date command receives each message, so only replies to this command's own
            // request are handled.
            if (obj.RequesterId != CommandId.ToString())
                return;

            if (!Validate(obj.SelectedDate))
            {
                ShowSidebarMvxMessage.Publish(this, null, UserInterface.TaskCommandDate_OutOfRange, SidebarType.Error, 6000);
                return;
            }

            SelectedDate = obj.SelectedDate;
            IsCompleted = true;
        }

        public bool Validate(DateTime date)
        {
            // Both bounds are inclusive.
            return MinDate <= date && date <= MaxDate;
        }

        public DateTime SelectedDate
        {
            get => Model.SelectedDate;
            set
            {
                if (value.Equals(Model.SelectedDate)) return;

                Model.SelectedDate = value;

                OnPropertyChanged();
                // Both display strings derive from SelectedDate, so they are refreshed with it.
                OnPropertyChanged(nameof(SelectedTimeSubtitle));
                OnPropertyChanged(nameof(SelectedDateTitle));
            }
        }

        public string SelectedTimeSubtitle
        {
            get
            {
                // The "t" pattern is the current culture's short time format.
                if (SelectedDate != default && CheckDate && CheckHour)
                    return SelectedDate.ToString("t");
                else
                    return string.Empty;
            }
        }

        public string SelectedDateTitle
        {
            get
            {
                if (SelectedDate != default && CheckDate)
                    return SelectedDate.ToString("dd.MM.yyyy");
                if (SelectedDate != default && CheckHour)
                    return SelectedDate.ToString("t");

                return string.Empty;
            }
        }

        [JsonIgnore]
        public ICommand OpenCalendarCommand => new MvxCommand(async () =>
        {
            // The lock lets only one of two near-simultaneous taps set the flag; the other
            // returns, and further taps within the next second are also ignored.
            lock (_key)
            {
                if (_doubleTapLock)
                {
                    return;
                }

                _doubleTapLock = true;
            }

            ServicesLocation.Messenger.Publish(
                new DatePickerRequestMvxMessage(this, CommandId.ToString(), CheckHour, CheckDate));

            await Task.Delay(1000);
            _doubleTapLock = false;
        });

        public bool ShouldSubtitleBeDisplayed => CheckDate && CheckHour;

        public string DateHint
        {
            get
            {
                if (CheckDate)
                {
                    return UserInterface.Date_Hint;
                }
                else if (CheckHour)
                {
                    return "HH";
                }

                return string.Empty;
            }
        }

        public bool CheckHour
        {
            get => Model.CheckHour;
            set
            {
                Model.CheckHour = value;
                OnPropertyChanged();
            }
        }

        public bool CheckDate
        {
            get => Model.CheckDate;
            set => Model.CheckDate = value;
        }

        public DateTime MinDate
        {
            get
            {
                var minDate = Model.DateMin.LocalDateTime;

                if (!CheckHour)
                {
                    // Date-only: the lower bound is midnight at the start of DateMin's local day.
                    minDate = new DateTime(minDate.Year, minDate.Month, minDate.Day);
                }
                else if (CheckHour && !CheckDate)
                {
                    // Hour-only: the time of day is placed on the first day of year 1 so that only
                    // the time part differs. For example, bounds of 08:30 and 17:00 reject a pick
                    // at 18:00 on that day.
                    minDate = new DateTime(1, 1, 1, minDate.Hour, minDate.Minute, minDate.Second);
                }

                return minDate;
            }
        }

        public DateTime MaxDate
        {
            get
            {
                var maxDate = Model.DateMax.LocalDateTime;

                if (!CheckHour)
                {
                    // Date-only: the upper bound is the last second of DateMax's day, so any time
                    // on that day passes.
                    maxDate = new DateTime(maxDate.Year, maxDate.Month, maxDate.Day, 23, 59, 59);
                }
                else if (CheckHour && !CheckDate)
                {
                    maxDate = new DateTime(1, 1, 1, maxDate.Hour, maxDate.Minute, maxDate.Second);
                }

                return maxDate;
            }
        }

        public override void OnCommandRemovedFromCommandsList()
        {
            if (_token != null)
            {
                ServicesLocation.Messenger.Unsubscribe<DateSelectedMessage>(_token);
            }

            base.OnCommandRemovedFromCommandsList();
        }

        public string Response()
        {
            return Model.Answer;
        }
    }
}

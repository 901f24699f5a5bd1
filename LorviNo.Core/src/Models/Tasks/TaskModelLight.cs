/*
 * Bindable task summary that combines task-wide state with per-location state for list and detail
 * views. A task holds several Geolocation entries, and one is selected. By default that is the
 * entry whose id matches StartedLocationId, or else ClosestLocationId. When locations are split
 * into tasks, titles and descriptions follow the selection. TaskState reads derive the state from
 * the stored value and the locations. Writes map the state for workers, respect pending trainings
 * and copy it to the selected location. A nested comparer supplies equality and hashing for task
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorviNo.Core.Commands;
using LorviNo.Core.Configuration;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Data.Models;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Helpers;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;

namespace LorviNo.Core.Models.Tasks
{
    #region TASK

    public class TaskModelLight : BindableObject
    {
        /// <summary>
        /// Shared comparer. Its hash mixes the stored state with Id, and equality is decided by
        /// CompareTo after reference, null and exact-type checks.
        /// </summary>
        public static IEqualityComparer<TaskModelLight> TaskComparer { get; } = new TaskStateIdGeolocationsEqualityComparer();

        public bool OmmitLocationSelection { get; set; } = false;

        public bool HasPriceInsteadImage => false;

        #region Task states

        private TaskState _taskState;

        public bool IsFinished => TaskState == TaskState.Finished;
        /// <summary>
        /// ApprovalReturned counts as in progress alongside InProgress.
        /// </summary>
        public bool IsInProgress => TaskState == TaskState.InProgress || TaskState == TaskState.ApprovalReturned;

        #endregion

        public int LocationGroupId { get; set; }
        public string Description { get; set; }

        public string MappedDescription
        {
            get
            {
                // Without location splitting, or for guerilla marketing tasks, the description has
                // HTML trimmed and dynamic values substituted. Otherwise the selected location's
                // address stands in, or an empty string.
                if (!InstanceConfig.Current.SplitLocationsIntoTasks || TaskType == TaskType.GuerillaMarketing)
                {
                    return Description.TrimHTML().MapDynamicValues(CurrentDynamicValues, CurrentAgentDynamicValues);
                }

                return SelectedLocation?.Address ?? String.Empty;
            }
        }

        /// <summary>
        /// Substitutes dynamic values but keeps the HTML, unlike MappedDescription.
        /// </summary>
        public string MappedTitleDescription => Description.MapDynamicValues(CurrentDynamicValues, CurrentAgentDynamicValues);

        public bool HasDescription => !String.IsNullOrEmpty(Description);

        /// <summary>
        /// Task id
        /// </summary>
        public int Id { get; set; }

        public TaskType TaskType { get; set; }

        /// <summary>
        /// Self-reference raised by the reservation and expiration setters, so bindings on the
        /// whole item re-evaluate.
        /// </summary>
        public TaskModelLight ThisItem => this;

        public string LogoImagePath { get; set; } = null;

        public List<TaskCycle> Cycles { get; set; }

        public string Section { get; set; }

        public int SectionOrder { get; set; }

        public IList<DynamicValues> DynamicValues { get; set; }

        public IList<DynamicValues> AgentDynamicValues { get; set; }

        /// <summary>
        /// Picks the entry whose Label equals the selected location's Name. Reading it can trigger
        /// the default selection through the SelectedLocation getter.
        /// </summary>
        public DynamicValues CurrentDynamicValues => DynamicValues?.FirstOrDefault(v => v.Label.Equals(SelectedLocation.Name));

        public DynamicValues CurrentAgentDynamicValues => AgentDynamicValues?.FirstOrDefault();

        /// <summary>
        /// Both this and LocationsCount read Geolocation.Count, so the list must be set first.
        /// </summary>
        public bool HasMoreLocations => Geolocation.Count > 1;

        public string LocationsCount => $"{Geolocation.Count} {UserInterface.Locations_In_Task}";

        #region LOCATION

        public List<Geolocation> Geolocation
        {
            get => _geolocation;
            // Replacing the list drops the cached lookup. The default selection is recomputed on a
            // thread-pool thread that writes the field directly, so no change notification is
            // raised.
            set
            {
                _geolocation = value;
                _closestToCurrentLocation = null;
                Task.Run(() => _selectedLocation = StartedOrClosestLocation());
            }
        }

        private Geolocation _selectedLocation;

        public Geolocation SelectedLocation
        {
            get
            {
                // Lazy default selection. When the lookup finds nothing, the setter ignores the
                // null, so the lookup repeats on the next read.
                if (_selectedLocation is null)
                {
                    SelectedLocation = StartedOrClosestLocation();
                }
                return _selectedLocation;
            }
            set
            {
                // Null is ignored, so the selection can only be cleared by writing the field
                // directly, as StartedLocationId does.
                if (value is null) return;

                _selectedLocation = value;
                OnPropertyChanged(nameof(SelectedLocation));
                OnPropertyChanged(nameof(NameAndAddress));
                OnPropertyChanged(nameof(Address));
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(MappedDescription));
                OnPropertyChanged(nameof(SelectedLocationTaskState));
            }
        }

        public bool SkipOpen;
        public bool NavigatedFromList;
        public bool NavigatedFromAgentList;

        private List<Geolocation> _geolocation;

        /// <summary>
        /// With no selection this yields ", ".
        /// </summary>
        public string NameAndAddress => SelectedLocation?.Name + ", " + SelectedLocation?.Address;

        public string Address => SelectedLocation?.Address ?? "";

        private int _closestLocationId;
        public int ClosestLocationId
        {
            get => _closestLocationId;
            set
            {
                _closestLocationId = value;
                // Drops the cached lookup so the next StartedOrClosestLocation uses the new id.
                _closestToCurrentLocation = null;
            }
        }

        private Geolocation _closestToCurrentLocation;

        /// <summary>
        /// No distance is computed here. It returns the location matching
        /// StartedLocationId, falling back to ClosestLocationId, and caches the result. With no
        /// location list it returns a new, uncached Geolocation.
        /// </summary>
        public Geolocation StartedOrClosestLocation()
        {
            if (_closestToCurrentLocation is null)
            {
                if (Geolocation is null) return new Geolocation();

                // A null StartedLocationId falls straight to ClosestLocationId.
                _closestToCurrentLocation = Geolocation.Find(
                    x => x.Id == (StartedLocationId ?? ClosestLocationId));

                // A started id missing from the list falls back to the closest id. For example,
                // started 7 with no match and closest 3 returns location 3. If neither matches,
                // null is returned and the cache stays empty.
                if (_closestToCurrentLocation is null)
                {
                    _closestToCurrentLocation = Geolocation.Find(x => x.Id == ClosestLocationId);
                }
            }

            return _closestToCurrentLocation;
        }

        /// <summary>
        /// Returns the entry nearest to the given point. A null point gives the first entry, and a
        /// null list gives null. Ties keep list order because OrderBy is stable.
        /// </summary>
        public Geolocation ClosestLocation(Geolocation location)
        {
            if (location is null) return Geolocation?.FirstOrDefault();

            return Geolocation?.OrderBy(g => g.DistanceTo(location)).FirstOrDefault();
        }

        #endregion

        #region addtitional info

        public string Title
        {
            // Same split rule as MappedDescription. In split mode the stored title is ignored, and
            // group name A with location name B shows "A, B".
            get => !InstanceConfig.Current.SplitLocationsIntoTasks 
                || TaskType == TaskType.GuerillaMarketing 
                ? _title.MapDynamicValues(CurrentDynamicValues, CurrentAgentDynamicValues) 
                : (SelectedLocation?.LocationGroupName ?? String.Empty) + ", " + (SelectedLocation?.Name ?? String.Empty);
            set
            {
                // Null is ignored, so the stored title never becomes null and starts empty.
                if (value is null) return;

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private string _title = "";

        public bool IsAreaTask { get; set; }

        private DateTimeOffset? _reservationDate;

        public DateTimeOffset? ReservationDate
        {
            get => _reservationDate;
            set
            {
                _reservationDate = value;

                // Clearing to null stores the value without raising notifications.
                if (!_reservationDate.HasValue) return;
                OnPropertyChanged(nameof(ReservationDate));
                OnPropertyChanged(nameof(ActivationTimeSpan));
                OnPropertyChanged(nameof(ThisItem));
            }
        }

        public TimeSpan ActivationTimeSpan
        {
            get
            {
                if (ReservationDate.HasValue)
                {
                    // Remaining time is reservation plus limit minus now, and it goes negative
                    // after expiry. For example, reserved at 10:00 with a 2 h limit and now 11:30
                    // gives 0:30.
                    return ReservationDate.Value.LocalDateTime + TimeLimit - DateTimeOffset.Now.LocalDateTime;
                }

                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Writing this public field directly bypasses the property's notifications.
        /// </summary>
        public DateTimeOffset? _finalExpirationDate;

        public DateTimeOffset? FinalExpirationDate
        {
            get => _finalExpirationDate;

            set
            {
                _finalExpirationDate = value;

                if (!_finalExpirationDate.HasValue) return;
                OnPropertyChanged(nameof(FinalExpirationDate));
                OnPropertyChanged(nameof(ThisItem));
            }
        }

        /// <summary>
        /// The addition binds before ??, so a missing reservation yields MinValue. Otherwise the
        /// local reservation time plus the limit is converted with the local offset.
        /// </summary>
        public DateTimeOffset ExpirationDate =>
            ReservationDate?.LocalDateTime + TimeLimit ?? DateTimeOffset.MinValue;

        private TimeSpan _timeLimit;

        public TimeSpan TimeLimit
        {
            get => _timeLimit;
            set
            {
                _timeLimit = value;
                OnPropertyChanged(nameof(TimeLimit));
                OnPropertyChanged(nameof(ActivationTimeSpan));
            }
        }

        /// <summary>
        /// Lock object taken only by the TaskState setter.
        /// </summary>
        private object _key = new object();

        #endregion

        #region Trainings

        private List<int?> _requiredTrainings;

        /// <summary>
        /// Task is waiting for user to complete some training
        /// </summary>
        public List<int?> RequiredTrainings
        {
            get => _requiredTrainings;

            set
            {
                _requiredTrainings = value;

                // An empty or null list only clears IsTrainingInProgress and leaves the state
                // alone. A non-empty list forces WaitingForTraining through the TaskState setter,
                // which does not touch the selected location.
                if (_requiredTrainings is null || !_requiredTrainings.Any())
                {
                    IsTrainingInProgress = false;
                }
                else
                {
                    TaskState = TaskState.WaitingForTraining;
                }

                OnPropertyChanged(nameof(RequiredTrainings));
                OnPropertyChanged(nameof(TaskState));
                OnPropertyChanged(nameof(IsTrainingNeeded));
                OnPropertyChanged(nameof(ButtonTextString));
            }
        }

        /// <summary>
        /// Only the first entry counts. For [null, 5] this is null, so IsTrainingNeeded is false
        /// even though trainings are listed.
        /// </summary>
        public int? TrainingNeededId => RequiredTrainings?.FirstOrDefault();

        public bool IsTrainingNeeded => TrainingNeededId.HasValue;

        private bool _isTrainingInProgress;

        /// <summary>
        /// User started the training
        /// </summary>
        public bool IsTrainingInProgress
        {
            get => _isTrainingInProgress;
            set
            {
                // Skips the notification when the value is unchanged.
                if (_isTrainingInProgress == value) return;
                _isTrainingInProgress = value;
                OnPropertyChanged(nameof(IsTrainingInProgress));
            }
        }

        #endregion

        public bool StartedGeoLocation(out Geolocation geolocation)
        {
            // Geolocation must be non-null. With no started id, the lifted comparison is false for
            // every entry, so the result is false.
            geolocation = Geolocation.FirstOrDefault(l => l.Id == StartedLocationId);
            return geolocation != null;
        }

        public bool WasAccepted { get; set; }

        public bool NotRatedYet { get; set; }

        public bool IsHistoryTask { get; set; }

        /// <summary>
        /// Finished tasks hide the icon, except in history.
        /// </summary>
        public bool HideIcon => !IsHistoryTask && IsFinished;

        public TaskState TaskState
        {
            get => GetState();
            set
            {
                lock (_key)
                {
                    if (_taskState == value) return;

                    // For workers only Ignored is remapped, to IgnoredForWorker.
                    var workerTaskState = 
                        (Helpers.Settings.LorviNoSettings.Instance.IsWorker) 
                        ? ToWorkerState(value) 
                        : value;

                    // A pending training overrides whatever state is written.
                    _taskState = IsTrainingNeeded ? TaskState.WaitingForTraining : workerTaskState;
                    // The selected location gets the unmapped value even when a training is
                    // pending. WaitingForTraining itself stays task-level.
                    if (value != TaskState.WaitingForTraining)
                    {
                        SelectedLocationTaskState = value;
                    }

                    // Notifies while still holding the lock.
                    OnAllPropertiesChanged();
                }
            }
        }

        public TaskState SelectedLocationTaskState
        {
            // Training waits are reported at the task level. Otherwise the state comes from the
            // selected location, or from the task when no location is selected.
            get => TaskState == TaskState.WaitingForTraining
                ? TaskState
                : SelectedLocation?.TaskLocationState ?? _taskState;

            set
            {
                // With no selection, only the notification is raised.
                if (SelectedLocation != null)
                    SelectedLocation.TaskLocationState = value;
                OnPropertyChanged(nameof(SelectedLocationTaskState));
            }
        }

        private TaskState GetState()
        {
            // Stored states ordered after Sent, and any history task, use the stored value.
            // Earlier states are derived from the locations.
            if (_taskState > TaskState.Sent || IsHistoryTask)
                return _taskState;

            // A selected location that is InProgress or ApprovalReturned wins. Failing that, any
            // Accepted location makes the task Accepted, and Geolocation must be non-null for that
            // check. Otherwise the selected location's state is used, or the stored one.
            if (SelectedLocation?.TaskLocationState == TaskState.InProgress
                || SelectedLocation?.TaskLocationState == TaskState.ApprovalReturned)
                return SelectedLocation.TaskLocationState;

            if (Geolocation.Any(g => g.TaskLocationState == TaskState.Accepted))
                return TaskState.Accepted;

            return SelectedLocation?.TaskLocationState ?? _taskState;
        }

        private TaskState ToWorkerState(TaskState value)
        {
            return value == TaskState.Ignored
                ? TaskState.IgnoredForWorker
                : value;
        }

        private int _commandsCountTotal;
        private int _commandsCountFinished;

        public virtual int CommandsCountTotal
        {
            get => _commandsCountTotal;
            set
            {
                _commandsCountTotal = value;
                // Both counters refresh ButtonTextString so subclasses that override it and use
                // the counts update their label.
                OnPropertyChanged(nameof(ButtonTextString));
            }
        }

        public virtual int CommandsCountFinished
        {
            get => _commandsCountFinished;
            set
            {
                _commandsCountFinished = value;
                OnPropertyChanged(nameof(ButtonTextString));
            }
        }

        private int _expReward;

        public int ExpReward
        {
            get => _expReward;
            set
            {
                if (value == _expReward) return;
                _expReward = value;
                OnPropertyChanged(nameof(ExpReward));
                OnPropertyChanged(nameof(ExpRewardTitle));
            }
        }

        private int _cashReward;

        public int CashReward
        {
            get => _cashReward;
            set
            {
                if (value == _cashReward) return;
                _cashReward = value;
                OnPropertyChanged(nameof(CashReward));
                OnPropertyChanged(nameof(CashRewartString));
            }
        }

        /// <summary>
        /// The currency suffix is fixed text.
        /// </summary>
        public string CashRewartString => $"{CashReward} PLN";

        /// <summary>
        /// Experience-only tasks show "+N", and everything else shows the cash value. For example,
        /// cash 0 and exp 50 gives "+50", while cash 0 and exp 0 gives "0".
        /// </summary>
        public string MarkerText => IsExpOnly ? ExpRewardTitle : CashReward.ToString(CultureInfo.InvariantCulture);

        public bool IsExpOnly => CashReward == 0 && ExpReward > 0;

        public string ExpRewardTitle => $"+{ExpReward}";

        #region GeoDate

        private int? _startedLocationId;

        public int? StartedLocationId
        {
            get => _startedLocationId;
            set
            {
                // Clearing the cache and the selected field lets the getter perform a fresh
                // lookup on the next read.
                _startedLocationId = value;
                _closestToCurrentLocation = null;
                _selectedLocation = null;
                SelectedLocation = null;
            }
        }

        #endregion

        public bool IsOrderRequired { get; set; }

        public bool IsCyclical { get; set; }

        public bool IsTaskForToday { get; set; }

        public virtual string ButtonTextString => UserInterface.TaskModelLight_buttonAvailable;
        /// <summary>
        /// Recomputed from the clock on every read.
        /// </summary>
        public NotNull<TaskCycle> CurrentCycle => GetCurrentCycle();

        public int CyclesCount => Cycles.Count();

        /// <summary>
        /// Index of the current cycle in list order, or 0 when none matches.
        /// </summary>
        public int CompletedCycles => GetCurrentCycleIndex();

        public int CurrentCycleNumber => GetCurrentCycleIndex() + 1;

        [Newtonsoft.Json.JsonIgnore]
        public ICommand ShowDetailsCommand { get; set; }

        public bool MandatoryCommandsOrder { get; set; }

        public string RateInfoBarFormattingString { get; set; }

        private NotNull<TaskCycle> GetCurrentCycle()
        {
            foreach (var cycle in Cycles.Where(c => c.IsDayOfWeek(DateTime.Now.DayOfWeek)))
            {
                // Compared at minute resolution in local time. For example, 08:00 to 16:30 is
                // 28800 to 59400 seconds, and 12:15 is 44100, so it matches. A window whose start
                // is after its end never matches.
                var startTimeSeconds = cycle.StartHour.LocalDateTime.Hour * 60 * 60 + cycle.StartHour.LocalDateTime.Minute * 60;
                var endTimeSeconds = cycle.EndHour.LocalDateTime.Hour * 60 * 60 + cycle.EndHour.LocalDateTime.Minute * 60;
                var currentTimeSeconds = DateTime.Now.Hour * 60 * 60 + DateTime.Now.Minute * 60;

                if (startTimeSeconds <= currentTimeSeconds && currentTimeSeconds <= endTimeSeconds)
                {
                    return new NotNull<TaskCycle>(cycle);
                }
            }

            // The first cycle in list order that matches wins. Without a match, the first cycle is
            // wrapped, which is null for an empty list.
            return new NotNull<TaskCycle>(Cycles.FirstOrDefault());
        }

        private int GetCurrentCycleIndex()
        {
            // The Contains check guards against a fallback cycle that is null or absent.
            // CurrentCycle is recomputed on each access.
            if (CurrentCycle.HasValue && Cycles.Contains(CurrentCycle.Value))
            {
                return Cycles.IndexOf(CurrentCycle.Value);
            }

            return 0;
        }

        #region IEqualityComparer<TaskModelLight>

        private sealed class TaskStateIdGeolocationsEqualityComparer : IEqualityComparer<TaskModelLight>
        {
            public bool Equals(TaskModelLight x, TaskModelLight y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;
                // Exact runtime type, so a subclass instance never equals a base instance.
                if (x.GetType() != y.GetType()) return false;
                return x.CompareTo(y);
            }

            public int GetHashCode(TaskModelLight obj)
            {
                unchecked
                {
                    // Uses the stored state, not the derived TaskState, so per-location state does
                    // not affect the hash. For example, state 2 and Id 10 give 794 ^ 10 = 784, and
                    // unchecked lets large products wrap.
                    return ((int)obj._taskState * 397) ^ obj.Id;
                }
            }
        }

        #endregion

    }

    #endregion
}

/*
 * Maps network responses for tasks, trainings, cycles and notification settings to the app's
 * presentation models, and AgentTaskLight back to a response shape. ToTrainingCommandModel relies
 * on EnsureMobileDatabaseIdIsSet for the local id. The task mapper relies on the TaskCycle
 * overload to convert each cycle. CompareTo and CompareGeolocationTo decide whether two task
 * snapshots differ in a fixed set of fields. Every converter builds a new object and leaves its
 * input untouched.
 */
using System;
using System.Linq;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Models.Settings;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Models.Trainings;
using LorviNo.Core.Resources;
using LorviNo.Database.Models.Base;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Core.Extensions.Tasks
{
    public static class TaskModelExtensions
    {
        /// <summary>
        /// Returns the existing MobileId, or a new GUID string when MobileId is null, empty or
        /// equal to the text of Guid.Empty. Nothing is written back, so the caller must store the
        /// result. Each call on an unset command yields a different id.
        /// </summary>
        public static string EnsureMobileDatabaseIdIsSet(this TaskCommandResponse command)
        {
            if (string.IsNullOrEmpty(command.MobileId) || command.MobileId == Guid.Empty.ToString())
                return Guid.NewGuid().ToString();
            return command.MobileId;
        }

        /// <summary>
        /// Same rule as the overload above, for an ApiTaskCommand.
        /// </summary>
        public static string EnsureMobileDatabaseIdIsSet(this ApiTaskCommand command)
        {
            if (string.IsNullOrEmpty(command.MobileId) || command.MobileId == Guid.Empty.ToString())
                return Guid.NewGuid().ToString();
            return command.MobileId;
        }

        /// <summary>
        /// Same rule, for a stored entity.
        /// </summary>
        public static string EnsureMobileDatabaseIdIsSet(this IDtoEntity entity)
        {
            if (string.IsNullOrEmpty(entity.MobileId) || entity.MobileId == Guid.Empty.ToString())
                return Guid.NewGuid().ToString();
            return entity.MobileId;
        }

        /// <summary>
        /// True when the response flagged the task for today. Otherwise true when the final
        /// expiration date, converted to device local time, falls on today's calendar date. No
        /// expiration date gives false. Example: 23:30 UTC on the 3rd, read at UTC+2, is 01:30 on
        /// the 4th, so it matches only on the 4th.
        /// </summary>
        public static bool IsForToday(this TaskModelLight task)
        {
            if (task.IsTaskForToday)
                return true;
            if (!task.FinalExpirationDate.HasValue)
                return false;
            var expirationDate = task.FinalExpirationDate.Value.LocalDateTime;
            return expirationDate.Year == DateTime.Today.Year && expirationDate.Month == DateTime.Today.Month && expirationDate.Day == DateTime.Today.Day;
        }

        /// <summary>
        /// Builds the training screen as an ordered list of parts: title and description first,
        /// then parts chosen by the concrete type of response.Data, then ids copied from the
        /// response. If Data is of any other type, only the title and description are added and
        /// SetOptionType is not called.
        /// </summary>
        public static TrainingCommand ToTrainingCommandModel(this TaskCommandResponse response)
        {
            var model = new TrainingCommand();
            model.Parts.Add(new TrainingPartTitle{Text = response.Data.Name});
            model.Parts.Add(new TaskCommandReadText {Text = response.Data.Description});
            switch (response.Data)
            {
                case ApiTrainingWatchVideo apiTrainingWatchVideo:
                    model.SetOptionType(OptionType.WatchVideo);
                    // Each non-empty video field adds its own video part. A training can therefore
                    // get zero to three video parts, in the order VideoUrl, FirstVideo,
                    // SecondVideo.
                    if (!string.IsNullOrEmpty(apiTrainingWatchVideo.VideoUrl))
                    {
                        var taskCommandWatchVideo = new TaskCommandWatchVideo();
                        var presentationModel = new TaskCommandWatchVideoPresentationModel
                        {
                            VideoUrl = apiTrainingWatchVideo.VideoUrl
                        };
                        taskCommandWatchVideo.InitBase(presentationModel);
                        model.Parts.Add(taskCommandWatchVideo);
                    }

                    if (!string.IsNullOrEmpty(apiTrainingWatchVideo.FirstVideo))
                    {
                        var taskCommandWatchVideo = new TaskCommandWatchVideo();
                        var presentationModel = new TaskCommandWatchVideoPresentationModel
                        {
                            FirstVideo = apiTrainingWatchVideo.FirstVideo
                        };
                        taskCommandWatchVideo.InitBase(presentationModel);
                        model.Parts.Add(taskCommandWatchVideo);
                    }

                    if (!string.IsNullOrEmpty(apiTrainingWatchVideo.SecondVideo))
                    {
                        var taskCommandWatchVideo = new TaskCommandWatchVideo();
                        var presentationModel = new TaskCommandWatchVideoPresentationModel
                        {
                            FirstVideo = apiTrainingWatchVideo.SecondVideo
                        };
                        taskCommandWatchVideo.InitBase(presentationModel);
                        model.Parts.Add(taskCommandWatchVideo);
                    }
                    break;
                case ApiTrainingReadText apiTrainingReadText:
                    model.SetOptionType(OptionType.ReadText);
                    var taskCommandReadText = new TaskCommandReadText
                    {
                        Text = apiTrainingReadText.Text
                    };
                    // Each example photo path becomes a TakenPhoto marked not removable, in the
                    // order the paths arrive.
                    if (response.ExamplesPhotos.Any())
                    {
                        taskCommandReadText.ObservableExamplePhotos.AddRange(response.ExamplesPhotos.Select(path => new TakenPhoto
                        {
                            IsRemovable = false, PhotoPath = path
                        }));
                    }
                    model.Parts.Add(taskCommandReadText);
                    break;
                case ApiTrainingKnowledgeTest apiTrainingKnowledgeTest:
                    model.SetOptionType(OptionType.KnowledgeTest);
                    // Questions are emitted in ascending QuestionId order, but each title number
                    // is the question's index in the original Questions list plus one. Example:
                    // with Questions [id 7, id 3], id 3 comes first and is titled 2, and id 7
                    // comes second and is titled 1.
                    foreach (var question in apiTrainingKnowledgeTest.Questions.OrderBy(q => q.QuestionId).ToList())
                    {
                        var questionPosition = apiTrainingKnowledgeTest.Questions.IndexOf(question);
                        // Always five options, from Answer1 to Answer5 in that order.
                        var answers = new System.Collections.Generic.List<SelectableOption>
                        {
                            new SelectableOption {Text = question.Answer1.Answer},
                            new SelectableOption {Text = question.Answer2.Answer},
                            new SelectableOption {Text = question.Answer3.Answer},
                            new SelectableOption {Text = question.Answer4.Answer},
                            new SelectableOption {Text = question.Answer5.Answer},
                        };
                        model.Parts.Add(new TrainingPartTitle {Text = $"{UserInterface.Trainings_QuestionNumber} {questionPosition + 1}"});
                        model.Parts.Add(new TaskCommandReadText {Text = question.Question});
                        // IsMultiChoiceQuestion picks the part type. Both part types are keyed by
                        // QuestionId, so an answer can be matched to its question.
                        if (question.IsMultiChoiceQuestion)
                            model.Parts.Add(new TrainingPartMultiAnswer(question.QuestionId, answers));
                        else
                            model.Parts.Add(new TrainingPartSingleAnswer(question.QuestionId, answers));
                    }
                    break;
            }

            model.TaskId = response.TaskId;
            model.CommandId = response.CommandId;
            model.NextCommandRelation = response.NextCommandRelation;
            // Because a missing MobileId is replaced with a new GUID, converting the same response
            // twice gives two different ids.
            model.MobileId = response.EnsureMobileDatabaseIdIsSet();
            return model;
        }

        /// <summary>
        /// Field-by-field equality of two task snapshots; the bool result is not an ordering.
        /// IsTaskForToday and FinalExpirationDate are not compared. RequiredTrainings are compared
        /// only by count through ?., so two null lists are equal, while null against an empty list
        /// compares null with 0 and returns false. The &amp;&amp; chain stops at the first
        /// difference.
        /// </summary>
        public static bool CompareTo(this TaskModelLight thisOne, TaskModelLight otherOne)
        {
            return thisOne.Id == otherOne.Id
                   && thisOne.TaskState == otherOne.TaskState
                   && thisOne.CompareGeolocationTo(otherOne.Geolocation)
                   && thisOne.TimeLimit == otherOne.TimeLimit
                   && thisOne.CashReward == otherOne.CashReward
                   && thisOne.ExpReward == otherOne.ExpReward
                   && thisOne.RequiredTrainings?.Count == otherOne.RequiredTrainings?.Count
                   && thisOne.ReservationDate == otherOne.ReservationDate
                   && thisOne.ExpirationDate == otherOne.ExpirationDate
                   && thisOne.Title == otherOne.Title;
        }

        /// <summary>
        /// A null geo2 counts as different. Otherwise the sizes must match and every t1 location
        /// must have some geo2 location within 0.00000001 on both latitude and longitude. Name,
        /// avatar URL and state are then checked against the geo2 entry with the same Id. All five
        /// checks are computed before being combined, and all are driven from t1's side.
        /// </summary>
        public static bool CompareGeolocationTo(this TaskModelLight t1, System.Collections.Generic.List<Geolocation> geo2)
        {
            if (geo2 == null)
                return false;

            var geoSizeCheck = t1.Geolocation.Count == geo2.Count;

            var geoLocationCheck = t1.Geolocation.All(x => geo2.Any(y => Math.Abs(x.Latitude - y.Latitude) < 0.00000001 && Math.Abs(x.Longitude - y.Longitude) < 0.00000001));

            var namesCheck = t1.Geolocation.All(x => x.Name == geo2.FirstOrDefault(y => y.Id == x.Id)?.Name);

            var avatarUrlCheck = t1.Geolocation.All(x => x.AvatarUrl == geo2.FirstOrDefault(y => y.Id == x.Id)?.AvatarUrl);

            var taskLocationStateCheck = t1.Geolocation.All(x => x.TaskLocationState == geo2.FirstOrDefault(y => y.Id == x.Id)?.TaskLocationState);

            return geoSizeCheck && geoLocationCheck && namesCheck && avatarUrlCheck && taskLocationStateCheck;
        }

        /// <summary>
        /// A null list counts as different. Otherwise the counts must match and each required id
        /// must appear somewhere in trainings. Order is ignored, so [1, 2] and [2, 1] are equal.
        /// </summary>
        public static bool CompareTrainingsTo(this TaskModelLight t1, System.Collections.Generic.List<int?> trainings)
        {
            if (trainings == null)
                return false;

            var geoSizeCheck = t1.RequiredTrainings.Count == trainings.Count;

            var trainingLocationCheck = t1.RequiredTrainings.All(trainingId => trainings.Any(id => id == trainingId));

            return geoSizeCheck && trainingLocationCheck;
        }

        public static AgentTaskLight ToPresentationModel(this TaskModelLightResponse lightResponse)
        {
            // Renamed fields include Name to Title, ExpirationDate to FinalExpirationDate,
            // TaskTime to TimeLimit and ShopAvatarUrl to LogoImagePath. CommandsCountTotal is
            // CommandsCount plus one, so 4 commands give 5. The (int) cast on CashReward truncates
            // any fraction. RequiredTrainings and both DynamicValues lists start as new empty
            // lists and are not filled from the response.
            var model = new AgentTaskLight
            {
                RequiredTrainings = new System.Collections.Generic.List<int?>(),

                LocationGroupId = lightResponse.LocationGroupId,

                Id = lightResponse.BackendId,
                Description = lightResponse.Description,
                Title = lightResponse.Name,
                IsCyclical = lightResponse.IsCyclical,
                IsTaskForToday = lightResponse.IsTaskForToday,
                TaskState = lightResponse.TaskState,
                CommandsCountTotal = lightResponse.CommandsCount + 1,
                CashReward = (int)lightResponse.CashReward,
                ExpReward = lightResponse.ExpReward,
                LogoImagePath = lightResponse.ShopAvatarUrl,
                ReservationDate = lightResponse.ReservationDate,
                FinalExpirationDate = lightResponse.ExpirationDate,
                TimeLimit = lightResponse.TaskTime,
                TaskType = lightResponse.TaskType,
                Section = lightResponse.Section,
                SectionOrder = lightResponse.SectionOrder,
                StartedLocationId = lightResponse.StartedLocationId,
                ClosestLocationId = lightResponse.ClosestLocationId,
                Cycles = lightResponse.Cycles.Select(c => c.ToPresentationModel()).ToList(),

                DynamicValues = new System.Collections.Generic.List<DynamicValues>(),
                AgentDynamicValues = new System.Collections.Generic.List<DynamicValues>(),

                Geolocation = lightResponse.LocationResponse
                    .Select(l => new Geolocation(l.BackendId, l.Name, l.Address, l.Latitude, l.Longitude,
                        l.Radius, l.AvatarUrl, l.LocationGroupName, l.TaskLocationState)).ToList(),

                MandatoryCommandsOrder = lightResponse.MandatoryCommandsOrder,
                RateInfoBarFormattingString = lightResponse.RateInfoBarFormattingString
            };

            // Runs after the initializer, so StartedOrClosestLocation sees a model whose fields
            // are already assigned.
            model.SelectedLocation = model.StartedOrClosestLocation();

            // Replaces the Section copied from the response with the localized rejected-task
            // section.
            if (model.TaskState == Data.Models.TaskState.Rejected)
            {
                model.Section = UserInterface.RejectedTaskSection;
            }

            return model;
        }

        /// <summary>
        /// Straight copy of the three hours and the seven weekday flags, with no conversion.
        /// </summary>
        public static TaskCycle ToPresentationModel(this TaskCycleResponse cycleResponse)
        {
            return new TaskCycle
            {
                StartHour = cycleResponse.StartHour,
                EndHour = cycleResponse.EndHour,
                FinishedHour = cycleResponse.FinishedHour,
                Mondays = cycleResponse.Mondays,
                Tuesdays = cycleResponse.Tuesdays,
                Wednesdays = cycleResponse.Wednesdays,
                Thursdays = cycleResponse.Thursdays,
                Fridays = cycleResponse.Fridays,
                Saturdays = cycleResponse.Saturdays,
                Sundays = cycleResponse.Sundays
            };
        }

        /// <summary>
        /// The server's push, e-mail, SMS and chat kinds become the app's kinds of the same names.
        /// </summary>
        public static Notification ToPresentationModel(this NotificationSettingsApiModel apiModel)
        {
            // TTChat maps to Chat. Any server value not listed falls back to Common instead of
            // throwing.
            var type = apiModel.Type switch
            {
                Networking.Models.Requests.Settings.NotificationType.Push => Models.Settings.NotificationType.Push,
                Networking.Models.Requests.Settings.NotificationType.Email => Models.Settings.NotificationType.Email,
                Networking.Models.Requests.Settings.NotificationType.Sms => Models.Settings.NotificationType.Sms,
                Networking.Models.Requests.Settings.NotificationType.TTChat => Models.Settings.NotificationType.Chat,
                _ => Models.Settings.NotificationType.Common
            };

            return new Notification(apiModel.Id, type, apiModel.Title, apiModel.Enabled);
        }

        /// <summary>
        /// Uses exact == on both coordinates, unlike the 0.00000001 tolerance in
        /// CompareGeolocationTo, so coordinates that differ only by rounding count as different
        /// positions.
        /// </summary>
        public static bool IsSamePosition(this Geolocation g1, Geolocation g2)
        {
            return g1.Latitude == g2.Latitude
                   && g1.Longitude == g2.Longitude;
        }

        /// <summary>
        ///     Konwertuje na trening oszczędny.
        /// </summary>
        public static TrainingLight ToTrainingLightModel(this TaskModelLightResponse lightResponse)
        {
            // TaskTime becomes EstimatedTrainingTime, TaskState becomes TrainingState and
            // TrainingLevel becomes Tier. CashReward is assigned without the int cast used in the
            // task mapper.
            return new TrainingLight
            {
                Id = lightResponse.BackendId,           
                Description = lightResponse.Description,                
                CashReward = lightResponse.CashReward,
                ExpReward = lightResponse.ExpReward,
                EstimatedTrainingTime = lightResponse.TaskTime,
                TrainingState = lightResponse.TaskState,
                Tier = lightResponse.TrainingLevel
            };
        }

        /// <summary>
        /// Maps an AgentTaskLight to a TaskModelLightResponse, with Id becoming BackendId,
        /// LogoImagePath becoming ShopAvatarUrl and TimeLimit becoming TaskTime. ReservationDate
        /// goes through ?.DateTime, so a null date stays null. Each location's coordinates and
        /// radius are cast from double to decimal.
        /// </summary>
        public static TaskModelLightResponse ToResponseModel(this AgentTaskLight model)
        {
            return new TaskModelLightResponse
            {
                LocationGroupId = model.LocationGroupId,
                BackendId = model.Id,
                CashReward = model.CashReward,
                ExpReward = model.ExpReward,
                ShopAvatarUrl = model.LogoImagePath,
                ReservationDate = model.ReservationDate?.DateTime,
                TaskTime = model.TimeLimit,
                TaskType = model.TaskType,
                TaskState = model.TaskState,
                SectionOrder = model.SectionOrder,
                Section = model.Section,
                Description = model.Description,
                LocationResponse = model.Geolocation
                    .Select(l => new LocationResponse
                    {
                        BackendId = l.Id,
                        Name = l.Name,
                        Address = l.Address,
                        Latitude = (decimal)l.Latitude,
                        Longitude = (decimal)l.Longitude,
                        Radius = (decimal)l.Radius,
                        AvatarUrl = l.AvatarUrl,
                        LocationGroupName = l.LocationGroupName,
                        TaskLocationState = l.TaskLocationState
                    }).ToList()
            };
        }
    }
}

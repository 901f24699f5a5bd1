/*
 * Declares the JSON shapes for task lists and task details. TaskModelLightResponse is the central
 * shape and nests lists of LocationResponse, TaskCycleResponse and DynamicValuesResponse.
 * TaskCommandResponse describes one command of a task, with its answer, group, relations and
 * ApiTaskCommand data. AgentWorkerTaskResponse and RecentTaskResponse are shorter task summaries,
 * while CtaVerificationResponse and ItemListItemResponse are small standalone results. Json.NET
 * fills each class by its JsonProperty names, except TaskCommandResponse, which goes through
 * TaskCommandsConverter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.Configuration.JsonConverters;
using LorviNo.Networking.Models.Responses.Tasks.Command;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Networking.Models.Responses.Tasks
{
    /// <summary>
    /// A short task summary with its kind, deadline, finish time and number of commands.
    /// </summary>
    public class AgentWorkerTaskResponse
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("taskType")]
        public TaskType TaskType { get; set; }

        [JsonProperty("expirationDate")]
        public DateTimeOffset ExpirationDate { get; set; }

        /// <summary>
        /// Not nullable, so when the finishedDate key is missing the value stays
        /// default(DateTimeOffset), which equals DateTimeOffset.MinValue, and absence cannot be
        /// detected by checking for null.
        /// </summary>
        [JsonProperty("finishedDate")]
        public DateTimeOffset FinishedDate { get; set; }

        /// <summary>
        /// Virtual, so a derived class can replace how the count is read or stored.
        /// </summary>
        [JsonProperty("commandsCount")]
        public virtual int CommandsCount { get; set; }
    }

    public class RecentTaskResponse
    {
        [JsonProperty("taskName")]
        public string TaskName { get; set; }

        [JsonProperty("competitorId")]
        public string CompetitorId { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Left as plain text and not parsed as a date, so any format the server sends is kept
        /// unchanged.
        /// </summary>
        [JsonProperty("completedDate")]
        public string CompletedDate { get; set; }

        /// <summary>
        /// The JSON key type fills the TaskType property.
        /// </summary>
        [JsonProperty("type")]
        public TaskType TaskType { get; set; }

        [JsonProperty("status")]
        public TaskStatus TaskStatus { get; set; }
    }


    public class TaskModelLightResponse
    {

        /// <summary>
        /// The server's id is kept as BackendId, separate from MobileId below, which comes from
        /// mobileDatabaseId.
        /// </summary>
        [JsonProperty("id")]
        public int BackendId { get; set; }

        /// <summary>
        /// The list property is named LocationResponse, the same as its element class.
        /// </summary>
        [JsonProperty("locations")]
        public List<LocationResponse> LocationResponse { get; set; }

        [JsonProperty("requiredTrainings")]
        public List<int> RequiredTrainings { get; set; }

        /// <summary>
        /// Read from taskLocationState into the same TaskState enum that the taskState field below
        /// uses.
        /// </summary>
        [JsonProperty("taskLocationState")]
        public TaskState TaskLocationState { get; set; }

        /// <summary>
        /// Decimal keeps the reward exact, unlike the float prices in CtaVerificationResponse.
        /// </summary>
        [JsonProperty("cashReward")]
        public decimal CashReward { get; set; }

        [JsonProperty("expReward")]
        public int ExpReward { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("shopAvatarUrl")]
        public string ShopAvatarUrl { get; set; }

        /// <summary>
        /// Nullable, so a JSON null or a missing key leaves it null rather than a default date.
        /// </summary>
        [JsonProperty("expirationDate")]
        public DateTimeOffset? ExpirationDate { get; set; }

        [JsonProperty("reservationDate")]
        public DateTimeOffset? ReservationDate { get; set; }

        /// <summary>
        /// Read as a TimeSpan, so the JSON value must be text that Json.NET can parse as one, for
        /// example 01:30:00 for ninety minutes.
        /// </summary>
        [JsonProperty("taskTime")]
        public TimeSpan TaskTime { get; set; }

        [JsonProperty("taskType")]
        public TaskType TaskType { get; set; }

        [JsonProperty("taskState")]
        public TaskState TaskState { get; set; }

        [JsonProperty("tooltip")]
        public string Tooltip { get; set; }

        [JsonProperty("section")]
        public string Section { get; set; }

        [JsonProperty("sectionOrder")]
        public int SectionOrder { get; set; }

        [JsonProperty("mobileDatabaseId")]
        public string MobileId { get; set; }

        [JsonProperty("locationGroupId")]
        public int LocationGroupId { get; set; }

        [JsonProperty("commandsCount")]
        public int CommandsCount { get; set; }

        [JsonProperty("trainingLevel")]
        public int TrainingLevel { get; set; }

        /// <summary>
        /// Nullable, unlike ClosestLocationId below, which falls back to 0 when its key is missing.
        /// </summary>
        [JsonProperty("startedLocationId")]
        public int? StartedLocationId { get; set; }

        [JsonProperty("isCyclical")]
        public bool IsCyclical { get; set; }

        [JsonProperty("closestLocationId")]
        public int ClosestLocationId { get; set; }

        /// <summary>
        /// This key starts with a capital I, unlike the camelCase keys around it.
        /// </summary>
        [JsonProperty("IsTaskForToday")]
        public bool IsTaskForToday { get; set; }

        /// <summary>
        /// This is null when the JSON omits cycles, so code that reads it must handle null as well
        /// as an empty list.
        /// </summary>
        [JsonProperty("cycles")]
        public List<TaskCycleResponse> Cycles { get; set; }

        /// <summary>
        /// Both dynamic value lists use DynamicValuesResponse. This one comes from
        /// dynamicValuesPerLocations and the next one from dynamicValuesPerAgent.
        /// </summary>
        [JsonProperty("dynamicValuesPerLocations")]
        public List<DynamicValuesResponse> DynamicValues { get; set; }

        [JsonProperty("dynamicValuesPerAgent")]
        public List<DynamicValuesResponse> AgentDynamicValues { get; set; }

        [JsonProperty("mandatoryCommandsOrder")]
        public bool MandatoryCommandsOrder { get; set; }

        [JsonProperty("rateInfoBarFormattingString")]
        public string RateInfoBarFormattingString { get; set; }
    }

    public class TaskCycleResponse
    {
        [JsonProperty("id")]
        public int BackendId { get; set; }

        [JsonProperty("startHour")]
        public DateTimeOffset StartHour { get; set; }

        [JsonProperty("endHour")]
        public DateTimeOffset EndHour { get; set; }

        /// <summary>
        /// Because nulls are ignored, a JSON null leaves FinishedHour at default(DateTimeOffset),
        /// which equals DateTimeOffset.MinValue, instead of failing to convert null into a
        /// non-nullable value.
        /// </summary>
        [JsonProperty("finishedHour", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset FinishedHour { get; set; }

        /// <summary>
        /// Seven independent flags, one per weekday; any combination can be set, including none.
        /// </summary>
        [JsonProperty("mondays")]
        public bool Mondays { get; set; }

        [JsonProperty("tuesdays")]
        public bool Tuesdays { get; set; }

        [JsonProperty("wednesdays")]
        public bool Wednesdays { get; set; }

        [JsonProperty("thursdays")]
        public bool Thursdays { get; set; }

        [JsonProperty("fridays")]
        public bool Fridays { get; set; }

        [JsonProperty("saturdays")]
        public bool Saturdays { get; set; }

        [JsonProperty("sundays")]
        public bool Sundays { get; set; }
    }

    /// <summary>
    /// Only the id is read, and any other keys sent for a training part are dropped.
    /// </summary>
    public class TrainingPartResponse
    {
        [JsonProperty("id")]
        public int BackendId { get; set; }
    }

    public class LocationResponse
    {

        /// <summary>
        /// The key here is Id with a capital I, while the other classes in this file use id.
        /// </summary>
        [JsonProperty("Id")]
        public int BackendId { get; set; }

        [JsonProperty("radius")]
        public decimal Radius { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("locationGroupName")]
        public string LocationGroupName { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Latitude and Longitude come from the short JSON keys lat and lng.
        /// </summary>
        [JsonProperty("lat")]
        public decimal Latitude { get; set; }

        [JsonProperty("lng")]
        public decimal Longitude { get; set; }

        [JsonProperty("mobileDatabaseId")]
        public string MobileId { get; set; }

        [JsonProperty("avatarUrl")]
        public string AvatarUrl { get; set; }

        [JsonProperty("taskLocationState")]
        public TaskState TaskLocationState { get; set; }
    }

    /// <summary>
    /// Twenty fixed string slots under one id and label. A slot missing from the JSON stays null,
    /// and a twenty-first value would need a new property.
    /// </summary>
    public class DynamicValuesResponse
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("dynamicValue1")]
        public string DynamicValue1 { get; set; }

        [JsonProperty("dynamicValue2")]
        public string DynamicValue2 { get; set; }

        [JsonProperty("dynamicValue3")]
        public string DynamicValue3 { get; set; }

        [JsonProperty("dynamicValue4")]
        public string DynamicValue4 { get; set; }

        [JsonProperty("dynamicValue5")]
        public string DynamicValue5 { get; set; }

        [JsonProperty("dynamicValue6")]
        public string DynamicValue6 { get; set; }

        [JsonProperty("dynamicValue7")]
        public string DynamicValue7 { get; set; }

        [JsonProperty("dynamicValue8")]
        public string DynamicValue8 { get; set; }

        [JsonProperty("dynamicValue9")]
        public string DynamicValue9 { get; set; }

        [JsonProperty("dynamicValue10")]
        public string DynamicValue10 { get; set; }

        [JsonProperty("dynamicValue11")]
        public string DynamicValue11 { get; set; }

        [JsonProperty("dynamicValue12")]
        public string DynamicValue12 { get; set; }

        [JsonProperty("dynamicValue13")]
        public string DynamicValue13 { get; set; }

        [JsonProperty("dynamicValue14")]
        public string DynamicValue14 { get; set; }

        [JsonProperty("dynamicValue15")]
        public string DynamicValue15 { get; set; }

        [JsonProperty("dynamicValue16")]
        public string DynamicValue16 { get; set; }

        [JsonProperty("dynamicValue17")]
        public string DynamicValue17 { get; set; }

        [JsonProperty("dynamicValue18")]
        public string DynamicValue18 { get; set; }

        [JsonProperty("dynamicValue19")]
        public string DynamicValue19 { get; set; }

        [JsonProperty("dynamicValue20")]
        public string DynamicValue20 { get; set; }
    }

    /// <summary>
    /// Json.NET hands reading and writing of this class to TaskCommandsConverter, so the attributes
    /// below take effect only as far as that converter relies on default handling.
    /// </summary>
    [JsonConverter(typeof(TaskCommandsConverter))]
    public class TaskCommandResponse
    {
        [JsonProperty("lastEditDate")]
        public DateTimeOffset LastEditDate { get; set; }

        [JsonProperty("commandMobileId")]
        public string MobileId { get; set; }

        [JsonProperty("commandId")]
        public int CommandId { get; set; }

        [JsonProperty("taskId")]
        public int TaskId { get; set; }

        [JsonProperty("answer")]
        public string Answer { get; set; }

        [JsonProperty("hasAdditionalComment")]
        public bool HasAdditionalComment { get; set; }

        [JsonProperty("commandGroupId")]
        public int? CommandGroupId { get; set; }

        [JsonProperty("subprocessId")]
        public int? SubprocessId { get; set; }

        /// <summary>
        /// Declared as ApiTaskCommand; TaskApiType.GetType maps a CommandType to the class
        /// registered for it and falls back to ApiTaskCommandEmpty.
        /// </summary>
        [JsonProperty("data")]
        public ApiTaskCommand Data { get; set; }

        /// <summary>
        /// The property has the same name as its element type, NextCommandRelation.
        /// </summary>
        [JsonProperty("nextCommandRelation")]
        public List<NextCommandRelation> NextCommandRelation { get; set; }

        [JsonProperty("commandsCount")]
        public int CommandsCount { get; set; }

        [JsonProperty("examplesPhotos")]
        public List<string> ExamplesPhotos { get; set; }

        [JsonProperty("isRequired")]
        public bool IsRequired { get; set; }

        /// <summary>
        /// The JSON key type fills CommandType.
        /// </summary>
        [JsonProperty("type")]
        public CommandType CommandType { get; set; }


        [JsonProperty("locationGroupId")]
        public int LocationGroupId { get; set; }

        [JsonProperty("duplicateCommandId")]
        public int? DuplicateCommandId { get; set; }

        [JsonProperty("duplicateSetId")]
        public int? DuplicateSetId { get; set; }

        [JsonProperty("commandGroupName")]
        public string GroupName { get; set; }

        [JsonProperty("isUploaded")]
        public bool IsUploaded { get; set; }

        [JsonProperty("isCompleted")]
        public bool IsCompleted { get; set; }

        [JsonProperty("isRatingCommand")]
        public bool IsRatingCommand { get; set; }

        [JsonProperty("canBeForbidden")]
        public bool CanBeForbidden { get; set; }

        [JsonProperty("forbiddenLabel")]
        public string ForbiddenLabel { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so under default handling it pairs with a key named
        /// LocationId.
        /// </summary>
        public int LocationId { get; set; }

        [JsonProperty("operatorRejectComment")]
        public string OperatorRejectComment { get; set; }

        [JsonProperty("isCommandToCorrect")]
        public bool IsCommandToCorrect { get; set; }

        [JsonProperty("additionalComment")]
        public string AdditionalComment { get; set; }
    }

    /// <summary>
    /// Holds the name of the file that was checked, a list of float prices and a
    /// CtaVerificationStatus.
    /// </summary>
    public class CtaVerificationResponse
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("prices")]
        public List<float> Prices { get; set; }

        [JsonProperty("status")]
        public CtaVerificationStatus Status { get; set; }
    }

    /// <summary>
    /// A generic id, name and value triple, with the value kept as text.
    /// </summary>
    public class ItemListItemResponse
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}

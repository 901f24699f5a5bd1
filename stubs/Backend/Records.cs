// Stand-in for LorviNo's back-end server: the records of its in-memory state. Each is filled from
// seed.json (Newtonsoft reads the seed's names case-insensitively, enums by name or number) and
// then changed by the requests; nothing is written back to disk.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LorviNo.Core.Data.Models;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Requests.Settings;
using LorviNo.Networking.Models.Responses.Tasks;
using LorviNo.Networking.Models.Responses.Tasks.Command;

namespace LorviNo.Backend
{
    public class UserRecord
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Phone { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Role { get; set; } = "agent";
        public int? AgentId { get; set; }
        public bool Active { get; set; } = true;
        public string PayPalEmail { get; set; }
        public string GoogleToken { get; set; }
        public string FacebookToken { get; set; }
        public Currency Currency { get; set; }
        public int ExperiencePoints { get; set; }
        public GenderType? Gender { get; set; }
        public DateTimeOffset? DateOfBirth { get; set; }
        public string Pesel { get; set; }
        public string ProfileUrl { get; set; }
        public string IdCardFrontUrl { get; set; }
        public string IdCardBackUrl { get; set; }
        public string SignatureUrl { get; set; }
        public bool HasVacation { get; set; }
        public bool Sms { get; set; }
        public bool Push { get; set; } = true;
        public bool VoiceSms { get; set; }
        public RegisteredAddress RegisteredAddress { get; set; }
        public Address CurrentAddress { get; set; }
        public Address CorrespondenceAddress { get; set; }
        public TaxOfficeApiModel TaxOffice { get; set; }
        public List<NotificationSettingsApiModel> NotificationSettings { get; set; }

        [JsonIgnore]
        public string PendingCode { get; set; }

        [JsonIgnore]
        public DateTimeOffset PendingCodeExpires { get; set; }

        [JsonIgnore]
        public List<DeviceInfo> Devices { get; } = new List<DeviceInfo>();

        [JsonIgnore]
        public bool IsAgent => string.Equals(Role, "agent", StringComparison.OrdinalIgnoreCase);

        [JsonIgnore]
        public NotificationChannel Channel => Sms && Push ? NotificationChannel.Both : Sms ? NotificationChannel.Sms : NotificationChannel.Push;
    }

    public class TokenRecord
    {
        public int UserId { get; set; }
        public DateTimeOffset Expires { get; set; }
    }

    public class CurrencyRate
    {
        public Currency Currency { get; set; }
        public double Rate { get; set; }
    }

    public class TerytUnit
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Parent { get; set; }
    }

    public class WalletEntry
    {
        public int UserId { get; set; }
        public double Amount { get; set; }
        public string Comment { get; set; }
        public DateTimeOffset Date { get; set; }
        public TransactionType Type { get; set; }
    }

    public class HistoryEntry
    {
        public int UserId { get; set; }
        public string TaskName { get; set; }
        public string CompetitorId { get; set; }
        public string Address { get; set; }
        public string CompletedDate { get; set; }
        public TaskType Type { get; set; }
    }

    public class FuelHistoryEntry
    {
        public int UserId { get; set; }
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTimeOffset Date { get; set; }
        public string TaskTime { get; set; }
        public int LocationId { get; set; }
        public List<LorviNo.Networking.Models.Responses.Tasks.History.TaskFuelHistoryFuelItemResponse> FuelItems { get; set; }
    }

    /// <summary>
    /// One chat message; the names are those that the app's SignalRChatMessage reads.
    /// </summary>
    public class ChatMessage
    {
        [System.Text.Json.Serialization.JsonIgnore]
        public int UserId { get; set; }
        public bool IsSystemMessage { get; set; }
        public string SenderId { get; set; }
        public string SenderName { get; set; }
        public string SenderImgUrl { get; set; }
        public DateTimeOffset SendTime { get; set; }
        public string Message { get; set; }
        public string ImageUrl { get; set; }
        public ChatSenderType SenderType { get; set; }
    }

    /// <summary>
    /// The app's MessageSenderType, by value.
    /// </summary>
    public enum ChatSenderType
    {
        Operator,
        Agent,
        System
    }

    public class ItemList
    {
        public int CommandId { get; set; }
        public List<ItemListItemResponse> Items { get; set; }
        public List<ItemListItemResponse> SourceItems { get; set; }
    }

    public class Product
    {
        public string Ean { get; set; }
        public string Name { get; set; }
    }

    public class ProductList
    {
        public int CommandId { get; set; }
        public List<Product> Products { get; set; }
    }

    public class SensorSeed
    {
        public string Index { get; set; }
        public string Id { get; set; }
        public JObject Source { get; set; }
    }

    public class ElasticDocument
    {
        public JObject Source { get; set; }
        public long Version { get; set; }
        public long SeqNo { get; set; }
    }

    public class FileRecord
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public int OwnerId { get; set; }
        public int? TaskId { get; set; }
        public int? CommandId { get; set; }
        public int? LocationId { get; set; }
        public string Kind { get; set; } = "task";
        public DateTimeOffset Date { get; set; }
        public string Base64 { get; set; }

        [JsonIgnore]
        public byte[] Bytes { get; set; }
    }

    public class RatingRecord
    {
        public int RaterId { get; set; }
        public bool IsAccepted { get; set; }
        public string Comment { get; set; }
        public bool WillUploadImage { get; set; }
        public long? DrawingFileId { get; set; }
    }

    public class StepRecord
    {
        public int Id { get; set; }
        public CommandType Type { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsRequired { get; set; }
        public int? Next { get; set; }
        public bool HasAdditionalComment { get; set; }
        public bool CanBeForbidden { get; set; }
        public string ForbiddenLabel { get; set; }
        public string GroupName { get; set; }
        public List<string> ExamplesPhotos { get; set; }
        public JObject Data { get; set; }
        public List<StepRecord> SubSteps { get; set; }
    }

    public class LocationRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string LocationGroupName { get; set; }
        public string Address { get; set; }
        public decimal Lat { get; set; }
        public decimal Lng { get; set; }
        public decimal Radius { get; set; }
    }

    public class SeedAnswer
    {
        public int CommandId { get; set; }
        public string Answer { get; set; }
    }

    public enum TaskPhase
    {
        Available,
        Reserved,
        Started,
        Finished
    }

    public class TaskRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public TaskType TaskType { get; set; }
        public decimal CashReward { get; set; }
        public int ExpReward { get; set; }
        public TimeSpan TaskTime { get; set; }
        public int ExpiresInDays { get; set; }
        public string Section { get; set; }
        public int SectionOrder { get; set; }
        public bool MandatoryCommandsOrder { get; set; }
        public int LocationGroupId { get; set; }
        public string ShopAvatarUrl { get; set; }
        public List<int> RequiredTrainings { get; set; } = new List<int>();
        public List<LocationRecord> Locations { get; set; } = new List<LocationRecord>();
        public List<StepRecord> Steps { get; set; } = new List<StepRecord>();
        public int? HolderId { get; set; }
        public TaskPhase State { get; set; }
        public int? LocationId { get; set; }
        public DateTimeOffset? ReservedAt { get; set; }
        public DateTimeOffset? StartedAt { get; set; }
        public DateTimeOffset? FinishedAt { get; set; }
        public List<SeedAnswer> Answers { get; set; }

        [JsonIgnore]
        public DateTimeOffset ExpirationDate { get; set; }

        /// <summary>
        /// The holder's answers, by "commandId:duplicateSetId".
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, AnswerItem> Given { get; } = new Dictionary<string, AnswerItem>();

        /// <summary>
        /// Promo codes made for the holder, by command id.
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, string> PromoCodes { get; } = new Dictionary<int, string>();
    }

    public class TrainingRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int TrainingLevel { get; set; }
        public TimeSpan TaskTime { get; set; }
        public int ExpReward { get; set; }
        public decimal CashReward { get; set; }
        public List<StepRecord> Steps { get; set; } = new List<StepRecord>();
    }

    public class TrainingProgress
    {
        public TaskState State { get; set; } = TaskState.Available;
        public HashSet<int> PassedTests { get; } = new HashSet<int>();
        public Dictionary<string, AnswerItem> Given { get; } = new Dictionary<string, AnswerItem>();
    }

    public class Seed
    {
        public List<UserRecord> Users { get; set; } = new List<UserRecord>();
        public List<CurrencyRate> Currencies { get; set; } = new List<CurrencyRate>();
        public List<Country> Countries { get; set; } = new List<Country>();
        public List<Voivodeship> Voivodeships { get; set; } = new List<Voivodeship>();
        public List<TerytUnit> Teryt { get; set; } = new List<TerytUnit>();
        public List<NotificationSettingsApiModel> NotificationSettings { get; set; } = new List<NotificationSettingsApiModel>();
        public List<string> AppsWhiteList { get; set; } = new List<string>();
        public List<WalletEntry> Wallet { get; set; } = new List<WalletEntry>();
        public List<HistoryEntry> History { get; set; } = new List<HistoryEntry>();
        public List<FuelHistoryEntry> FuelHistory { get; set; } = new List<FuelHistoryEntry>();
        public List<ChatMessage> Chat { get; set; } = new List<ChatMessage>();
        public List<ItemList> ItemLists { get; set; } = new List<ItemList>();
        public List<ProductList> ProductLists { get; set; } = new List<ProductList>();
        public List<SensorSeed> SensorReadings { get; set; } = new List<SensorSeed>();
        public List<FileRecord> Files { get; set; } = new List<FileRecord>();
        public List<TrainingRecord> Trainings { get; set; } = new List<TrainingRecord>();
        public List<TaskRecord> Tasks { get; set; } = new List<TaskRecord>();
    }
}

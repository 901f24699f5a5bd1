/*
 * Defines a Realm-persisted record for one task command: a flat set of settings where each command
 * fills in only the fields it needs. Every constructor chains to the parameterless one, which
 * assigns a fresh GUID string as the primary key. Each other constructor then fills one group of
 * list-valued properties: options, example photos, EAN data, form details, files, fuels, nested
 * form fields or questions. Scalar settings are get/set properties assigned after construction.
 * List properties have only getters, so within this class they are set only through these
 * constructors.
 */
namespace LorviNo.Database.Models.Tasks
{
    using System;
    using System.Collections.Generic;
    using Realms;
    using LorviNo.Database.Models.Base;

    /// <summary>
    /// AllMembers on the class, plus the per-member attributes, keeps the linker from stripping
    /// members that are reached only through reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TaskCommandDataDto : RealmObject, IDtoEntity
    {
        /// <summary>
        /// Runs first for every overload, because each one chains through this(), so no instance is
        /// created without a MobileId.
        /// </summary>
        [Preserve]
        public TaskCommandDataDto() => this.MobileId = Guid.NewGuid().ToString();

        /// <summary>
        /// The list-taking overloads differ only by element type, so passing a bare null does not
        /// compile without a cast.
        /// </summary>
        public TaskCommandDataDto(IList<OptionDto> options)
            : this() => this.Options = options;

        public TaskCommandDataDto(IList<string> examplePhotos)
            : this() => this.ExamplePhotos = examplePhotos;

        /// <summary>
        /// Takes three lists at once. Unlike the single-list overloads, it treats each argument as
        /// optional.
        /// </summary>
        public TaskCommandDataDto(IList<EanListItemDto> eanListItemsCollection, IList<EanListItemDto> comparableData, List<EanAdditionalParameterDto> additionalParameters)
            : this()
        {
            // A null argument leaves the corresponding list untouched rather than replacing it
            // with null. For example, passing (items, null, null) sets only
            // EanListItemsCollection.
            if (eanListItemsCollection != null)
            {
                this.EanListItemsCollection = eanListItemsCollection;
            }

            if (additionalParameters != null)
            {
                this.AdditionalParameters = additionalParameters;
            }

            if (comparableData != null)
            {
                this.ComparableDataList = comparableData;
            }
        }

        public TaskCommandDataDto(IList<FormGroupDetailDto> formGroupDetails)
            : this() => this.Details = formGroupDetails;

        public TaskCommandDataDto(IList<FileDto> taskFileFiles)
            : this() => this.Files = taskFileFiles;

        /// <summary>
        /// Stores the fuel list together with its price bounds, which MinFuelPrice and MaxFuelPrice
        /// also expose. The bounds are stored as given, with no check that min is at most max.
        /// </summary>
        public TaskCommandDataDto(IList<FuelDto> fuels, double min, double max)
            : this()
        {
            this.Fuels = fuels;
            this.MinFuelPrice = min;
            this.MaxFuelPrice = max;
        }

        /// <summary>
        /// The element type is this same class, so a command can hold nested form-field commands,
        /// each with its own MobileId and settings.
        /// </summary>
        public TaskCommandDataDto(IList<TaskCommandDataDto> formFieldsCollection)
            : this() => this.FormFields = formFieldsCollection;

        public TaskCommandDataDto(IList<QuestionDto> questionList)
            : this() => this.Questions = questionList;

        [Preserve]
        public int OptionType { get; set; }

        [Preserve]
        public string Name { get; set; }

        [Preserve]
        public string Description { get; set; }

        [Preserve]
        public string CommentField { get; set; }

        [Preserve]
        public bool IsCompleted { get; set; }

        [Preserve]
        public bool IsOptional { get; set; }

        /// <summary>
        /// Realm uses this as the object's identity. A managed object's primary key cannot be
        /// changed afterwards. Objects built by these constructors get distinct GUIDs, so they do
        /// not collide when added.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public IList<FuelDto> Fuels { get; }

        /// <summary>
        /// Computed on every read and has no backing storage, so it follows CashReward directly. It
        /// uses exact equality: a CashReward of 0 gives true, and 0.01 gives false.
        /// </summary>
        public bool IsExpOnly => this.CashReward == 0;

        [Preserve]
        public string TaskText { get; set; }

        [Preserve]
        public string ExpRewardTitle { get; set; }

        [Preserve]
        public double CashReward { get; set; }

        [Preserve]
        public int NeededTrainingLight { get; set; }

        [Preserve]
        public int MinLength { get; set; }

        [Preserve]
        public int MaxLength { get; set; }

        [Preserve]
        public IList<OptionDto> Options { get; }

        [Preserve]
        public string Code { get; set; }

        [Preserve]
        public int MinFieldValue { get; set; }

        [Preserve]
        public int MaxFieldValue { get; set; }

        [Preserve]
        public DateTimeOffset DateMin { get; set; }

        [Preserve]
        public DateTimeOffset DateMax { get; set; }

        [Preserve]
        public bool CheckHour { get; set; }

        [Preserve]
        public bool CheckDate { get; set; }

        [Preserve]
        public string SourceData { get; set; }

        [Preserve]
        public bool ScanWithDataBase { get; set; }

        [Preserve]
        public string ReportEmailDomain { get; set; }

        [Preserve]
        public bool IsList { get; set; }

        [Preserve]
        public string Hint { get; set; }

        [Preserve]
        public string Answer { get; set; }

        [Preserve]
        public IList<string> ExamplePhotos { get; }

        [Preserve]
        public string PhotoContour { get; set; }

        [Preserve]
        public string Quantity { get; set; }

        [Preserve]
        public string Unit { get; set; }

        [Preserve]
        public int CommandQuantityId { get; set; }

        [Preserve]
        public int CommandPriceId { get; set; }

        [Preserve]
        public bool IsUnitPrice { get; set; }

        [Preserve]
        public int ButtonType { get; set; }

        [Preserve]
        public bool ShouldSkipScanner { get; set; }

        [Preserve]
        public bool ShouldScanExactEans { get; set; }

        [Preserve]
        public bool ShouldSendEmailReport { get; set; }

        [Preserve]
        public IList<EanListItemDto> EanListItemsCollection { get; }

        [Preserve]
        public IList<EanListItemDto> ComparableDataList { get; }

        [Preserve]
        public IList<EanAdditionalParameterDto> AdditionalParameters { get; }

        /// <summary>
        /// Holds nested commands of this type. Only the constructor taking
        /// IList&lt;TaskCommandDataDto&gt; sets it.
        /// </summary>
        [Preserve]
        public IList<TaskCommandDataDto> FormFields { get; }

        /// <summary>
        /// Nullable, unlike most ids here, so an unset value stays distinct from 0.
        /// DuplicatedCommandGroupId below works the same way.
        /// </summary>
        [Preserve]
        public int? DuplicatedCommandId { get; set; }

        [Preserve]
        public int? DuplicatedCommandGroupId { get; set; }

        [Preserve]
        public int MaxTimes { get; set; }

        [Preserve]
        public int MinTimes { get; set; }

        [Preserve]
        public int Type { get; set; }

        [Preserve]
        public int FormOptionType { get; set; }

        [Preserve]
        public IList<FormGroupDetailDto> Details { get; }

        [Preserve]
        public string Text { get; set; }

        [Preserve]
        public bool IsStandardEndScreen { get; set; }

        [Preserve]
        public double Value { get; set; }

        [Preserve]
        public double Comparison { get; set; }

        [Preserve]
        public double ValueToCompare { get; set; }

        [Preserve]
        public bool AddPrize { get; set; }

        [Preserve]
        public bool IsUploaded { get; set; }

        [Preserve]
        public DateTimeOffset LastEditDate { get; set; }

        [Preserve]
        public IList<FileDto> Files { get; }

        [Preserve]
        public int FormFieldId { get; set; }

        [Preserve]
        public string SourceDataUrl { get; set; }

        [Preserve]
        public DateTimeOffset SourceFileLastEditDate { get; set; }

        [Preserve]
        public bool ShouldAddNewProducts { get; set; }

        [Preserve]
        public IList<QuestionDto> Questions { get; }

        [Preserve]
        public string FirstVideo { get; set; }

        [Preserve]
        public string SecondVideo { get; set; }

        [Preserve]
        public string VideoUrl { get; set; }

        [Preserve]
        public string PhotosCount { get; set; }

        [Preserve]
        public string DescriptionLabel { get; set; }

        [Preserve]
        public string DuplicatedItemName { get; set; }

        [Preserve]
        public int MaxAmount { get; set; }

        [Preserve]
        public int MinAmount { get; set; }

        /// <summary>
        /// Written by the fuel constructor together with Fuels. Being get/set, it can also be
        /// changed later without touching that list.
        /// </summary>
        [Preserve]
        public double MaxFuelPrice { get; set; }

        [Preserve]
        public double MinFuelPrice { get; set; }

        [Preserve]
        public bool ToBeRating { get; set; }

        [Preserve]
        public bool IsRatingCommand { get; set; }

        [Preserve]
        public int HaccpSegmentId { get; set; }

        [Preserve]
        public bool HasCommentField { get; set; }

        [Preserve]
        public bool IsRTREditable { get; set; }

        [Preserve]
        public int RtrType { get; set; }

        [Preserve]
        public string ButtonTitle { get; set; }

        /// <summary>
        /// A free-form string field that this class stores as-is, without parsing or validating its
        /// content.
        /// </summary>
        [Preserve]
        public string JsonObjectSerialize { get; set; }
    }
}

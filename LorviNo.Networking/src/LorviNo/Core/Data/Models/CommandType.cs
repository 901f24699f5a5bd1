/*
 * Numbers of the step kinds in the server's data. Most numbers carry several member names, and any
 * of those names reads, compares and switches as the same number.
 */
namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// Kind of a task step, as the server sends it. The numbers below 40 are those of OptionType,
    /// and the step classes, their presentation models and the API models name the same kind by
    /// different names, so each kind lists its other names as aliases of one value.
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// Aliases are equal: CommandType.TaskStart == CommandType.Start. ToString on a shared
        /// value returns only one of its names, so a name cannot be used to tell aliases apart.
        /// </summary>
        Start = 0,
        TaskStart = Start,
        TaskCommandStart = Start,

        End = 1,
        TaskEnd = End,
        End_Task = End,
        TaskSubCommandLast = End,

        OpenQuestion = 2,
        Open = OpenQuestion,
        OpenAnswerCommand = OpenQuestion,
        OpenedQuestion = OpenQuestion,

        Boolean = 3,
        BoolCommand = Boolean,
        CommandBool = Boolean,

        Price = 4,
        Nummeric = Price,

        Count = 5,
        CommandCount = Count,

        Photo = 6,
        PhotoCommand = Photo,

        Checkbox = 7,
        CheckBox = Checkbox,
        CommandCheckboxMultipleValue = Checkbox,

        Radio = 8,
        RadioCommand = Radio,

        Rate = 9,
        RateCommand = Rate,
        Rating = Rate,

        Video = 10,
        TaskCommandVideo = Video,

        Audio = 11,
        File_Audio = Audio,

        Form = 12,
        TaskSubCommandForm = Form,
        ForEachForm = Form,

        Nps = 13,
        NPS_Rating = Nps,
        TaskSubCommandNps = Nps,

        Training = 14,
        WatchVideo = Training,
        Training_WatchVideo = Training,
        VideoCommand = Training,
        /// <summary>
        /// Image is another name for Training, value 14, not a separate kind.
        /// </summary>
        Image = Training,

        Code = 15,
        CommandCode = Code,

        ReadText = 16,
        Training_ReadText = ReadText,
        Content = ReadText,

        KnowledgeTest = 17,
        Training_KnowledgeTest = KnowledgeTest,
        TrainingChallenge = KnowledgeTest,

        ScanEan = 18,

        Refund = 19,
        RefundCommand = Refund,
        RefundForPurchaseCommand = Refund,

        Date = 20,
        /// <summary>
        /// This DateTime is an enum member with value 20, equal to Date.
        /// </summary>
        DateTime = Date,
        CommandDateTime = Date,

        EanList = 21,

        Duplicate = 22,
        CommandDuplicate = Duplicate,
        DuplicatedTask = Duplicate,

        AddPrize = 23,

        /// <summary>
        /// Values 24 and 25 have no member. A server number without a member still casts to
        /// CommandType, so not every value has a name.
        /// </summary>
        RTR = 26,
        Rtr = RTR,

        DynamicRadio = 27,
        CommandDynamicRadio = DynamicRadio,
        DynamicChoose = DynamicRadio,

        Number = 28,
        TaskSubCommandNumber = Number,

        Draw = 29,
        Drawing = Draw,
        CommandDrawing = Draw,

        ProductList = 30,

        Summary = 31,
        TaskCommandSummary = Summary,

        DatabaseList = 36,
        TaskSubCommandItemsList = DatabaseList,
        Subprocess_ItemsList = DatabaseList,

        LinkExternal = 38,
        ExternalLink = LinkExternal,
        CommandExternalLink = LinkExternal,

        Nationality = 39,
        AnswerNationalityCommandId = Nationality,

        /// <summary>
        /// Value 41 has three names, including GROUP in capitals.
        /// </summary>
        Subprocess = 41,
        Group = Subprocess,
        GROUP = Subprocess,

        /// <summary>
        /// From here on, each value has a single name.
        /// </summary>
        Choose = 50,
        EvaluateUs = 52,
        FormGroup = 53,
        PhotoBallot = 55,
        Publish = 56,
        SelectableOption = 57,
        View = 59,
        Visualization = 60,
        VisitTime = 61
    }
}

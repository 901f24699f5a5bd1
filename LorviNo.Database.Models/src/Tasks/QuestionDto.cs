using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    /// <summary>
    /// One quiz question with a fixed set of up to five answer slots rather than a list; a slot
    /// that is not used stays null.
    /// </summary>
    public class QuestionDto : RealmObject, IDtoEntity
    {
        /// <summary>
        /// Realm creates objects through this parameterless constructor, so [Preserve] keeps the
        /// linker from stripping it.
        /// </summary>
        [Preserve]
        public QuestionDto()
        {
            // Every new instance gets a fresh GUID string, so two questions added to the realm
            // never collide on the primary key.
            MobileId = System.Guid.NewGuid().ToString();
        }
        
        /// <summary>
        /// Mobile id.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }
        
        /// <summary>
        /// Question id.
        /// </summary>
        [Preserve]
        public int QuestionId { get; set; }

        /// <summary>
        /// Question.
        /// </summary>
        [Preserve]
        public string Question { get; set; }

        /// <summary>
        /// Is multi choice question?
        /// </summary>
        [Preserve]
        public bool IsMultiChoiceQuestion { get; set; }

        /// <summary>
        /// First answer.
        /// </summary>
        [Preserve]
        public AnswerDto Answer1 { get; set; }

        /// <summary>
        /// Second answer.
        /// </summary>
        [Preserve]
        public AnswerDto Answer2 { get; set; }

        /// <summary>
        /// Third answer.
        /// </summary>
        [Preserve]
        public AnswerDto Answer3 { get; set; }

        /// <summary>
        /// Fourth answer.
        /// </summary>
        [Preserve]
        public AnswerDto Answer4 { get; set; }

        /// <summary>
        /// Fifth answer.
        /// </summary>
        [Preserve]
        public AnswerDto Answer5 { get; set; }
    }
}

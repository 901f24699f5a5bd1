/*
 * Stores one answer option as a Realm object: its text and whether it is correct, keyed by an id
 * made at construction.
 */
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class AnswerDto : RealmObject, IDtoEntity
    {
        [Preserve]
        public AnswerDto()
        {
            // A fresh GUID string gives each answer a distinct primary key without caller input.
            MobileId = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Mobile id.
        /// </summary>
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }
        
        /// <summary>
        /// Is correct answer?
        /// </summary>
        [Preserve]
        public bool IsCorrect { get; set; }

        /// <summary>
        /// Answer.
        /// </summary>
        [Preserve]
        public string Answer { get; set; }
    }
}

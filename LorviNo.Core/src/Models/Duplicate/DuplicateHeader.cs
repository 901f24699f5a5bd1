using LorviNo.Core.Models.Base;

namespace LorviNo.Core.Models.Duplicate
{
    public class DuplicateHeader : BindableObject
    {
        /// <summary>
        /// Tytuł komendy powtarzającej
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Opis komendy powtarzającej
        /// </summary>
        public string Description { get; set; }
    }
}

/*
 * Plain data holder for one extra command input: its id, name, kind, two flags and entered value.
 */
namespace LorviNo.Models.Commands
{
    public class AdditionalParameter
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public EanAdditionalParameterType Type { get; set; }

        public bool Needed { get; set; }

        public bool Obligatory { get; set; }

        /// <summary>
        /// Virtual, so subclasses may override storage.
        /// </summary>
        public virtual string Input { get; set; }
    }
}

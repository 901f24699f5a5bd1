/*
 * Realm-stored definition of one form input with its labels, limits, current value and selectable
 * options. The private constructor gives every instance a fresh GUID key, and the public one
 * chains to it before attaching the options.
 */
using System;
using System.Collections.Generic;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class FormGroupDetailDto : RealmObject, IDtoEntity
    {
        /// <summary>
        /// Runs the private constructor first, so the key exists before Options is set from the
        /// given list.
        /// </summary>
        public FormGroupDetailDto(IList<OptionDto> options) : this()
        {
            Options = options;
        }

        [Preserve]
        private FormGroupDetailDto()
        {
            // Guid.NewGuid yields a random identifier, so separately created objects get distinct
            // primary keys without any shared counter.
            MobileId = Guid.NewGuid().ToString();
        }

        [Preserve]
        public IList<OptionDto> Options { get; }

        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public string InputTemplateId { get; set; }

        [Preserve]
        public string InputType { get; set; }

        [Preserve]
        public string InputId { get; set; }

        [Preserve]
        public string InputName { get; set; }

        [Preserve]
        public string Name { get; set; }

        [Preserve]
        public string Description { get; set; }

        [Preserve]
        public string Placeholder { get; set; }

        [Preserve]
        public int MaxLength { get; set; }

        [Preserve]
        public bool Required { get; set; }

        [Preserve]
        public string Value { get; set; }

        [Preserve]
        public int? MaxValue { get; set; }

        /// <summary>
        /// Odpowiedź na to pytanietak/nie
        /// </summary>
        [Preserve]
        public bool? CanAddOptions { get; set; }

        /// <summary>
        /// Odpowiedź na to pytanie tak/nie
        /// </summary>
        [Preserve]
        public bool? HasOnlyOneProcessPath { get; set; }

    }
}

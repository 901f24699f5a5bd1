/*
 * Realm-persisted list of EAN product records, keyed by MobileId, with a last-edit timestamp and
 * an integer command id.
 */
using System;
using System.Collections.Generic;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class EanProductDataListDto : RealmObject, IDtoEntity
    {
        [PrimaryKey]
        public string MobileId { get; set; }
        public DateTimeOffset LastEditDate { get; set; }
        /// <summary>
        /// Has no setter, and in the code shown only the list-taking constructor assigns it.
        /// </summary>
        public IList<EanProductDataDto> ProductDataDtos { get; }
        public int CommandId { get; set; }

        public EanProductDataListDto()
        {
        }

        public EanProductDataListDto(IList<EanProductDataDto> productDataDtos)
        {
            ProductDataDtos = productDataDtos;
        }
    }
}

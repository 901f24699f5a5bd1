/*
 * Persists one EAN list entry as a Realm object: product name, EAN code, product and backend ids,
 * and a list of extra parameters.
 */
using System.Collections.Generic;
using Realms;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class EanListItemDto : RealmObject, IDtoEntity
    {
        [Preserve]
        public EanListItemDto()
        {
        }
        
        /// <summary>
        /// Neither constructor assigns MobileId, so the primary key stays null until the caller
        /// sets it.
        /// </summary>
        public EanListItemDto(IList<EanAdditionalParameterDto> additionalParameters)
        {
            this.AdditionalParameters = additionalParameters;
        }
        
        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }
        
        [Preserve]
        public int BackendId { get; set; }
        
        [Preserve]
        public string ProductName { get; set; }
        
        [Preserve]
        public string Ean { get; set; }
        
        [Preserve]
        public int ProductId { get; set; }

        /// <summary>
        /// Getter-only list, the form Realm uses for to-many links; change its contents rather than
        /// replace it.
        /// </summary>
        [Preserve]
        public IList<EanAdditionalParameterDto> AdditionalParameters { get; }
    }
}

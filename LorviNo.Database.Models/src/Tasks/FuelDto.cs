/*
 * Persists one fuel entry in Realm: type code, name and optional price bounds, keyed by a GUID
 * made at construction.
 */
using Realms;
using System;
using LorviNo.Database.Models.Base;

namespace LorviNo.Database.Models.Tasks
{
    public class FuelDto : RealmObject, IDtoEntity
    {
        [Preserve]
        public FuelDto()
        {
            MobileId = Guid.NewGuid().ToString();
        }

        [PrimaryKey]
        [Preserve]
        public string MobileId { get; set; }

        [Preserve]
        public int FuelType { get; set; }

        [Preserve]
        public string FuelName { get; set; }

        /// <summary>
        /// Nullable, so a missing price bound is stored as null rather than zero.
        /// </summary>
        [Preserve]
        public double? FuelPriceMin { get; set; }

        [Preserve]
        public double? FuelPriceMax { get; set; }
    }
}

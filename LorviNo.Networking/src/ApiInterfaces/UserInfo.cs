/*
 * JSON shape of a user profile: names, contacts, gender, image URLs, experience points, birth date
 * and PESEL. Every property is ignored when null, so serializing a partly filled instance writes
 * only the fields that were set.
 */
using System;
using Newtonsoft.Json;
using LorviNo.Networking.Models.Requests.Settings;

namespace LorviNo.Networking.ApiInterfaces
{
    public class UserInfo
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("surname", NullValueHandling = NullValueHandling.Ignore)]
        public string Surname { get; set; }

        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        [JsonProperty("emailPaypal", NullValueHandling = NullValueHandling.Ignore)]
        public string EmailPayPal { get; set; }

        [JsonProperty("phone", NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }

        /// <summary>
        /// Nullable so that an unset gender is left out of the output. A plain enum would never be
        /// null, so it would always be written, as its zero value when unset.
        /// </summary>
        [JsonProperty("gender", NullValueHandling = NullValueHandling.Ignore)]
        public GenderType? Gender { get; set; }

        [JsonProperty("profileUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string ProfileUrl { get; set; }

        [JsonProperty("idCardFrontUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string IdCardFrontUrl { get; set; }

        [JsonProperty("idCardBackUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string IdCardBackUrl { get; set; }

        [JsonProperty("signatureUrl", NullValueHandling = NullValueHandling.Ignore)]
        public string SignatureUrl { get; set; }

        /// <summary>
        /// Nullable for the same reason. A plain int would always be written, as 0 when unset.
        /// </summary>
        [JsonProperty("experiencePoints", NullValueHandling = NullValueHandling.Ignore)]
        public int? ExperiencePoints { get; set; }

        /// <summary>
        /// Keeps the UTC offset with the date. Null omits the field.
        /// </summary>
        [JsonProperty("dateOfBirth", NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? DateOfBirth { get; set; }

        [JsonProperty("pesel", NullValueHandling = NullValueHandling.Ignore)]
        public string Pesel { get; set; }
    }
}

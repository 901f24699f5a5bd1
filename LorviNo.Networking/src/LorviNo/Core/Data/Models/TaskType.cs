/*
 * Task kinds as numbers from 0 to 43 without gaps. Unknown is 0, the enum's default value.
 */
namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// Kind of a task, as the server sends it.
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// default(TaskType) is Unknown, so a field that is never assigned reads as Unknown.
        /// </summary>
        Unknown = 0,
        AgentTask = 1,
        BanksInsurance = 2,
        CarsShowrooms = 3,
        EAN = 4,
        Emergency = 5,
        GasStations = 6,
        GeoLocation = 7,
        GeoLocationGift = 8,
        GiftCode = 9,
        GuerillaMarketing = 10,
        HealthcareBeauty = 11,
        Individual = 12,
        Informational = 13,
        MinorServices = 14,
        MysteryShopper = 15,
        NewPersonal = 16,
        Normal = 17,
        /// <summary>
        /// This OpenQuestion is 18, while CommandType.OpenQuestion is 2; the two enums are numbered
        /// independently.
        /// </summary>
        OpenQuestion = 18,
        Packshot = 19,
        Pharmacy = 20,
        Photo = 21,
        Priority = 22,
        ProductPlacement = 23,
        PublicPlaces = 24,
        Quarantine = 25,
        RateChoice = 26,
        RatePhotos = 27,
        RestaurantsBars = 28,
        Scanner = 29,
        Shops = 30,
        SimpleAction = 31,
        SimpleQuestion = 32,
        SocialCare = 33,
        SportRecreation = 34,
        Survey = 35,
        TeaserPhoto = 36,
        Tolerance = 37,
        Training = 38,
        UtilityBilling = 39,
        Video = 40,
        Virus = 41,
        eCoupon = 42,
        iBeacon = 43
    }
}

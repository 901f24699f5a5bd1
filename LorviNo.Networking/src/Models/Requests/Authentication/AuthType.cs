 namespace LorviNo.Networking.Models.Requests.Authentication
{
    /// <summary>
    /// Represents authentication type of account
    /// </summary>
    public enum AuthType
    {
        /// <summary>
        /// Represents email-password authentication type.
        /// </summary>
        Standard,

        /// <summary>
        /// Represents lorvino-specified type.
        /// </summary>
        KD,

        /// <summary>
        /// Represents google authentication type.
        /// </summary>
        Google,

        Facebook,

        password = Standard,

        DALRETIX_Standard = Standard,
    }
}

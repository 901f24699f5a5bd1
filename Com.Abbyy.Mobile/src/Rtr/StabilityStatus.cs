/*
 * Gives the Java ResultStabilityStatus constants as C# enum values 0 through 5, plus aliases that
 * reuse those same values.
 */
using Android.Runtime;

namespace Com.Abbyy.Mobile.Rtr
{
    public enum StabilityStatus
    {
        /// <summary>
        /// IntDefinition ties each member to the named field of the Java ResultStabilityStatus
        /// type.
        /// </summary>
        [IntDefinition (null, JniField = "com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus.NotReady")]
        NotReady = 0,
        [IntDefinition (null, JniField = "com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus.Tentative")]
        Tentative = 1,
        [IntDefinition (null, JniField = "com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus.Verified")]
        Verified = 2,
        [IntDefinition (null, JniField = "com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus.Available")]
        Available = 3,
        [IntDefinition (null, JniField = "com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus.TentativelyStable")]
        TentativelyStable = 4,
        [IntDefinition (null, JniField = "com/abbyy/mobile/rtr/IRecognitionService$ResultStabilityStatus.Stable")]
        Stable = 5,
        // The names the recognition screen (RTRActivity) gives the same statuses.
        Unstable = Tentative,
        /// <summary>
        /// Aliases share their values, so PostProcessing and Verified are both 2. Converting 2 back
        /// to a name may return either one.
        /// </summary>
        PostProcessing = Verified,
        /// <summary>
        /// FailedStable is 4, the same as TentativelyStable, not a separate state. A switch
        /// therefore cannot hold case labels for both.
        /// </summary>
        FailedStable = TentativelyStable,
        /// <summary>
        /// FullyStable equals Stable, so both compare equal to 5.
        /// </summary>
        FullyStable = Stable,
    }
}

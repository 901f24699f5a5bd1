/*
 * Declares a sealed marker attribute with no behaviour of its own, usable on classes, structs,
 * interfaces, enums, delegates and most kinds of member.
 */
namespace RefitInternalGenerated
{
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
    sealed class PreserveAttribute : global::System.Attribute
    {
        /// <summary>
        /// These are public fields, so a usage can set them as named arguments, for example
        /// AllMembers = true.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}

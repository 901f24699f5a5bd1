/*
 * Declares a marker attribute that can be placed on types, constructors, methods, properties,
 * fields, events and delegates. It has two public flags and no behaviour of its own.
 */
namespace LorviNo.Droid.RefitInternalGenerated
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Set with named-argument syntax where the attribute is applied. Nothing in this class
        /// reads either flag.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;

        public PreserveAttribute ()
        {
        }
    }
}

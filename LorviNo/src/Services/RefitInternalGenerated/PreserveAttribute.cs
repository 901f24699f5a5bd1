/*
 * Declares a marker attribute named Preserve, usable on types, constructors, methods, properties,
 * fields, events and delegates, with two public flags and no behaviour of its own. The Xamarin
 * linker looks for an attribute with this name to keep the marked code from being removed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;

namespace LorviNo.Services.RefitInternalGenerated
{
    #pragma warning disable
    [ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
    sealed class PreserveAttribute : global::System.Attribute {
        public bool AllMembers;
        public bool Conditional;

        public PreserveAttribute () {}
    }

    #pragma warning restore

}

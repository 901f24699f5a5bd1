/*
 * Declares an internal marker attribute, excluded from code coverage, that can be placed on
 * classes, structs, interfaces, enums, delegates, constructors, methods, properties, fields and
 * events. It cannot be placed on assemblies, modules or parameters.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Refit;
using LorviNo.Networking;
using LorviNo.Networking.Models.Responses;
using LorviNo.Networking.ApiInterfaces;

#pragma warning disable
namespace LorviNo.Networking.RefitInternalGenerated
{
    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        /// <summary>
        /// Public fields rather than properties; they are set as named arguments and are false by
        /// default.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}

using System;

namespace LorviNo.Core.Properties
{
    /// <summary>
    /// Code-analysis marker: the value is never null. Nothing in this assembly reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Code-analysis marker for a method that raises PropertyChanged for the named property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}

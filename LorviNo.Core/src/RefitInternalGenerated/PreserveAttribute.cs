using System;

// ReSharper disable once CheckNamespace
namespace LorviNo.Core.RefitInternalGenerated
{
	// ReSharper disable once PartialTypeWithSinglePart
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[global::System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
	// ReSharper disable once StyleCop.SA1601
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	sealed class PreserveAttribute : System.Attribute
	{
		/// <summary> Indicates whether all members of the class or struct should be preserved. </summary>
		public bool AllMembers;

		/// <summary> Indicates whether the member should be preserved conditional to something else being referenced. </summary>
		public bool Conditional;
	}
}

/*
 * Marker attributes for ASP.NET and Razor tooling; most carry no data, and the rest keep the
 * strings or flag given to their constructors in properties set only there. AttributeUsage limits
 * where each one may be applied and which may repeat. Nothing in this file reads them.
 */
using System;

namespace LorviNo.Core.Properties
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class AspDataFieldAttribute : Attribute
	{
	}
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class AspDataFieldsAttribute : Attribute
	{
	}
    [AttributeUsage(AttributeTargets.Property)]
	public sealed class AspMethodPropertyAttribute : Attribute
	{
	}
    /// <summary>
    /// May be applied several times to one class, with each instance naming one attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class AspRequiredAttributeAttribute : Attribute
	{
		/// <summary>
		/// NotNull here only states intent; the constructor itself does no null check.
		/// </summary>
		[NotNull] public string Attribute { get; private set; }

		public AspRequiredAttributeAttribute([NotNull] string attribute)
		{
			Attribute = attribute;
		}
	}
    [AttributeUsage(AttributeTargets.Property)]
	public sealed class AspTypePropertyAttribute : Attribute
	{
		/// <summary>
		/// Set only by the constructor.
		/// </summary>
		public bool CreateConstructorReferences { get; private set; }

		public AspTypePropertyAttribute(bool createConstructorReferences)
		{
			CreateConstructorReferences = createConstructorReferences;
		}
	}
    /// <summary>
    /// Applied at assembly level and repeatable, with one namespace per instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class RazorImportNamespaceAttribute : Attribute
	{
		[NotNull] public string Name { get; private set; }

		public RazorImportNamespaceAttribute([NotNull] string name)
		{
			Name = name;
		}
	}
    /// <summary>
    /// Each instance pairs a type name with a field name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class RazorInjectionAttribute : Attribute
	{
		[NotNull] public string Type { get; private set; }
		[NotNull] public string FieldName { get; private set; }

		public RazorInjectionAttribute([NotNull] string type, [NotNull] string fieldName)
		{
			Type = type;
			FieldName = fieldName;
		}
	}
    /// <summary>
    /// Repeatable at assembly level, with one directive string per instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class RazorDirectiveAttribute : Attribute
	{
		[NotNull] public string Directive { get; private set; }

		public RazorDirectiveAttribute([NotNull] string directive)
		{
			Directive = directive;
		}
	}
    /// <summary>
    /// Method-only marker with no data; the attributes that follow are similar data-free markers
    /// for their own targets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
	public sealed class RazorHelperCommonAttribute : Attribute
	{
		public RazorHelperCommonAttribute()
		{
		}
	}
    [AttributeUsage(AttributeTargets.Property)]
	public sealed class RazorLayoutAttribute : Attribute
	{
		public RazorLayoutAttribute()
		{
		}
	}
    [AttributeUsage(AttributeTargets.Method)]
	public sealed class RazorWriteLiteralMethodAttribute : Attribute
	{
		public RazorWriteLiteralMethodAttribute()
		{
		}
	}
    [AttributeUsage(AttributeTargets.Method)]
	public sealed class RazorWriteMethodAttribute : Attribute
	{
		public RazorWriteMethodAttribute()
		{
		}
	}
    [AttributeUsage(AttributeTargets.Parameter)]
	public sealed class RazorWriteMethodParameterAttribute : Attribute
	{
		public RazorWriteMethodParameterAttribute()
		{
		}
	}
}

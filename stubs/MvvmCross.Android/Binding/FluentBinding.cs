// Stand-in for MvvmCross's binding core (MvxFluentBindingDescriptionSet and
// MvxFluentBindingDescription): bindings made in code, e.g.
// set.Bind(adapter).For(a => a.ItemsSource).To(vm => vm.Items).WithConversion("Name").TwoWay();
// Apply() creates them in the owner's binding context.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;
using MvvmCross.Converters;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : IDisposable
        where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxFluentBindingDescription> _descriptions = new List<IMvxFluentBindingDescription>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TOwningTarget, TSource> Bind()
        {
            return Bind(_owner);
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
            where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(childTarget, Apply);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            var context = _owner.BindingContext;
            if (context == null)
            {
                throw new InvalidOperationException($"{_owner.GetType().Name} has no binding context to apply bindings to");
            }

            foreach (var description in _descriptions)
            {
                if (description.TargetObject == null)
                {
                    continue;
                }

                var binding = new MvxFullBinding(description.TargetObject, description.CreateDescription(), context.DataContext);
                context.RegisterBinding(description.TargetObject, binding);
            }

            _descriptions.Clear();
        }

        public void Dispose()
        {
            Apply();
        }
    }

    public interface IMvxFluentBindingDescription
    {
        object TargetObject { get; }

        MvxBindingDescription CreateDescription();
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBindingDescription
        where TTarget : class
    {
        private readonly MvxBindingDescription _description = new MvxBindingDescription();
        private readonly Action _applySet;

        public MvxFluentBindingDescription(TTarget target, Action applySet = null)
        {
            TargetObject = target;
            _applySet = applySet;
        }

        /// <summary>
        /// Applies the set this binding belongs to.
        /// </summary>
        public void Apply()
        {
            _applySet?.Invoke();
        }

        public object TargetObject { get; }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetName)
        {
            _description.TargetName = targetName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            _description.TargetName = MvxExpressionPaths.PathOf(targetProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            _description.SourcePath = sourcePath ?? string.Empty;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            _description.SourcePath = MvxExpressionPaths.PathOf(sourceProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            _description.ConverterName = converterName;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            _description.Converter = converter;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion<TValueConverter>(object converterParameter = null)
            where TValueConverter : IMvxValueConverter, new()
        {
            return WithConversion(new TValueConverter(), converterParameter);
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallback)
        {
            _description.HasFallback = true;
            _description.FallbackValue = fallback;
            return this;
        }

        /// <summary>
        /// The command parameter is kept apart from the converter here, so MvxFullBinding wraps any
        /// converter set with WithConversion inside the command-parameter converter. In MvvmCross,
        /// this call sets MvxCommandParameterValueConverter as the converter with the parameter as
        /// its converter parameter, which replaces a converter set earlier.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> CommandParameter(object parameter)
        {
            _description.HasCommandParameter = true;
            _description.CommandParameter = parameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            _description.Mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay()
        {
            return Mode(MvxBindingMode.TwoWay);
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            return Mode(MvxBindingMode.OneWay);
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneTime()
        {
            return Mode(MvxBindingMode.OneTime);
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWayToSource()
        {
            return Mode(MvxBindingMode.OneWayToSource);
        }

        public MvxBindingDescription CreateDescription()
        {
            if (string.IsNullOrEmpty(_description.TargetName))
            {
                _description.TargetName = MvxDefaultTargetNames.For(TargetObject);
            }

            return _description;
        }
    }

    internal static class MvxExpressionPaths
    {
        /// <summary>
        /// The member path of a lambda such as vm => vm.User.Name ("User.Name") or
        /// vm => vm.Items[0] ("Items[0]"); vm => vm gives the empty path.
        /// </summary>
        public static string PathOf(LambdaExpression expression)
        {
            var parts = new List<string>();
            var current = expression.Body;
            while (current != null && current.NodeType != ExpressionType.Parameter)
            {
                switch (current)
                {
                    case UnaryExpression unary when unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked:
                        current = unary.Operand;
                        break;
                    case MemberExpression member:
                        parts.Insert(0, member.Member.Name);
                        current = member.Expression;
                        break;
                    case MethodCallExpression call when call.Method.Name == "get_Item" && call.Arguments.Count == 1:
                        parts.Insert(0, "[" + Expression.Lambda(call.Arguments[0]).Compile().DynamicInvoke() + "]");
                        current = call.Object;
                        break;
                    case BinaryExpression binary when binary.NodeType == ExpressionType.ArrayIndex:
                        parts.Insert(0, "[" + Expression.Lambda(binary.Right).Compile().DynamicInvoke() + "]");
                        current = binary.Left;
                        break;
                    default:
                        throw new ArgumentException($"A binding expression must be a property path, not {expression}");
                }
            }

            return string.Join(".", parts).Replace(".[", "[");
        }
    }
}

// Stand-in for MvvmCross's binding core (IMvxBinding, IMvxUpdateableBinding, MvxFullBinding and
// the CommandParameter converter): one binding between a source path of the data context and a
// target binding. Source changes (PropertyChanged along the path) reach the target through the
// converter, on the main thread; the target's own changes reach the source through ConvertBack
// in two-way and one-way-to-source modes.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    public interface IMvxBinding : IDisposable
    {
    }

    public interface IMvxUpdateableBinding : IMvxBinding
    {
        object DataContext { get; set; }
    }

    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _targetBinding;
        private readonly MvxSourcePath _sourcePath;
        private readonly IMvxValueConverter _converter;
        private readonly object _converterParameter;
        private readonly MvxBindingMode _mode;
        private object _dataContext;
        private bool _updatingSource;
        private bool _disposed;

        public MvxFullBinding(object target, MvxBindingDescription description, object dataContext = null)
        {
            _description = description;
            var registry = ResolveOrNull<IMvxTargetBindingFactoryRegistry>() ?? MvxBindingSetup.FallbackRegistry;
            _targetBinding = registry.CreateBinding(target, description.TargetName);
            if (_targetBinding == null)
            {
                Trace.WriteLine($"MvxBind: no target binding for {description.TargetName} on {target?.GetType().Name}");
                return;
            }

            _converter = description.Converter ?? FindConverter(description.ConverterName);
            _converterParameter = description.ConverterParameter;
            if (description.HasCommandParameter)
            {
                _converterParameter = description.CommandParameter;
                _converter = new MvxCommandParameterValueConverter(_converter, description.ConverterParameter);
            }

            _mode = description.Mode == MvxBindingMode.Default ? _targetBinding.DefaultMode : description.Mode;
            if (_mode == MvxBindingMode.Default)
            {
                _mode = MvxBindingMode.OneWay;
            }

            if (!description.HasLiteral)
            {
                _sourcePath = new MvxSourcePath(description.SourcePath);
                if (_mode == MvxBindingMode.OneWay || _mode == MvxBindingMode.TwoWay)
                {
                    _sourcePath.Changed += (sender, args) => UpdateTarget();
                }
            }

            _targetBinding.SubscribeToEvents();
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _targetBinding.ValueChanged += OnTargetValueChanged;
            }

            DataContext = dataContext;
        }

        public MvxBindingDescription Description => _description;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (_targetBinding == null || _disposed)
                {
                    return;
                }

                _dataContext = value;
                if (_sourcePath != null)
                {
                    _sourcePath.Root = value;
                }

                if (_mode != MvxBindingMode.OneWayToSource)
                {
                    UpdateTarget();
                }
            }
        }

        private void UpdateTarget()
        {
            if (_disposed || _updatingSource)
            {
                return;
            }

            object value;
            if (_description.HasLiteral)
            {
                value = _description.Literal;
            }
            else if (!_sourcePath.TryGetValue(out value))
            {
                if (!_description.HasFallback)
                {
                    return;
                }

                value = _description.FallbackValue;
                SetTarget(value);
                return;
            }

            if (_converter != null)
            {
                try
                {
                    value = _converter.Convert(value, _targetBinding.TargetType, _converterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine($"MvxBind: {_description} failed to convert: {exception.Message}");
                    if (!_description.HasFallback)
                    {
                        return;
                    }

                    value = _description.FallbackValue;
                }
            }

            SetTarget(value);
        }

        private void SetTarget(object value)
        {
            MvxMainThreadRunner.Run(() =>
            {
                if (_disposed)
                {
                    return;
                }

                try
                {
                    _targetBinding.SetValue(value);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine($"MvxBind: {_description} failed to set the target: {exception}");
                }
            });
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs args)
        {
            if (_disposed || _sourcePath == null)
            {
                return;
            }

            var value = args.Value;
            if (_converter != null)
            {
                try
                {
                    value = _converter.ConvertBack(value, _sourcePath.LeafType() ?? typeof(object), _converterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine($"MvxBind: {_description} failed to convert back: {exception.Message}");
                    return;
                }
            }

            _updatingSource = true;
            try
            {
                _sourcePath.TrySetValue(value);
            }
            catch (Exception exception)
            {
                Trace.WriteLine($"MvxBind: {_description} failed to set the source: {exception}");
            }
            finally
            {
                _updatingSource = false;
            }
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _sourcePath?.Dispose();
            if (_targetBinding != null)
            {
                _targetBinding.ValueChanged -= OnTargetValueChanged;
                _targetBinding.Dispose();
            }
        }

        internal static IMvxValueConverter FindConverter(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var lookup = ResolveOrNull<IMvxValueConverterLookup>();
            var converter = lookup?.Find(name);
            if (converter == null && lookup != null)
            {
                foreach (var suffix in new[] { "ValueConverter", "Converter" })
                {
                    if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
                    {
                        converter = lookup.Find(name.Substring(0, name.Length - suffix.Length));
                        break;
                    }
                }
            }

            if (converter == null && name == "CommandParameter")
            {
                converter = new MvxCommandParameterValueConverter(null, null);
            }

            if (converter == null)
            {
                Trace.WriteLine($"MvxBind: no value converter named {name}");
            }

            return converter;
        }

        private static T ResolveOrNull<T>() where T : class
        {
            var provider = Mvx.IoCProvider;
            return provider != null && provider.TryResolve<T>(out var resolved) ? resolved : null;
        }
    }

    /// <summary>
    /// Hands the bound command on so that it runs with the converter parameter as its parameter;
    /// an inner converter, if any, converts the command first.
    /// </summary>
    public class MvxCommandParameterValueConverter : MvxValueConverter
    {
        private readonly IMvxValueConverter _inner;
        private readonly object _innerParameter;

        public MvxCommandParameterValueConverter()
        {
        }

        internal MvxCommandParameterValueConverter(IMvxValueConverter inner, object innerParameter)
        {
            _inner = inner;
            _innerParameter = innerParameter;
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_inner != null)
            {
                value = _inner.Convert(value, targetType, _innerParameter, culture);
            }

            return value is ICommand command ? new MvxWrappingCommand(command, parameter) : value;
        }

        private sealed class MvxWrappingCommand : ICommand
        {
            private readonly ICommand _command;
            private readonly object _parameter;

            public MvxWrappingCommand(ICommand command, object parameter)
            {
                _command = command;
                _parameter = parameter;
            }

            public event EventHandler CanExecuteChanged
            {
                add => _command.CanExecuteChanged += value;
                remove => _command.CanExecuteChanged -= value;
            }

            public bool CanExecute(object parameter)
            {
                return _command.CanExecute(_parameter);
            }

            public void Execute(object parameter)
            {
                _command.Execute(_parameter);
            }
        }
    }
}

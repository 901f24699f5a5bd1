// Stand-in for MvvmCross's binding core (the source steps that follow a property path): reads and
// writes a path such as "User.Name" or "Items[0]" from a data context, and reports a change when
// any object along the path raises PropertyChanged (or CollectionChanged for an index step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace MvvmCross.Binding.Bindings
{
    internal sealed class MvxSourcePath : IDisposable
    {
        private readonly List<Step> _steps = new List<Step>();
        private readonly List<Action> _unsubscribe = new List<Action>();
        private readonly object _lock = new object();
        private object _root;
        private bool _disposed;

        public MvxSourcePath(string path)
        {
            foreach (var part in (path ?? string.Empty).Split('.'))
            {
                var name = part.Trim();
                if (name.Length == 0)
                {
                    continue;
                }

                var bracket = name.IndexOf('[');
                if (bracket < 0)
                {
                    _steps.Add(new Step(name, null));
                    continue;
                }

                if (bracket > 0)
                {
                    _steps.Add(new Step(name.Substring(0, bracket), null));
                }

                foreach (var index in name.Substring(bracket).Split(new[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    _steps.Add(new Step(null, index.Trim().Trim('\'', '"')));
                }
            }
        }

        public event EventHandler Changed;

        public object Root
        {
            get => _root;
            set
            {
                lock (_lock)
                {
                    _root = value;
                    Resubscribe();
                }
            }
        }

        /// <summary>
        /// The value at the end of the path; false when an object along the way is missing.
        /// </summary>
        public bool TryGetValue(out object value)
        {
            value = _root;
            if (value == null)
            {
                return false;
            }

            foreach (var step in _steps)
            {
                if (value == null || !step.TryRead(value, out value))
                {
                    value = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The type of the value at the end of the path, when it can be told.
        /// </summary>
        public Type LeafType()
        {
            if (_steps.Count == 0)
            {
                return _root?.GetType();
            }

            var parent = _root;
            for (var i = 0; i < _steps.Count - 1; i++)
            {
                if (parent == null || !_steps[i].TryRead(parent, out parent))
                {
                    return null;
                }
            }

            return parent == null ? null : _steps[_steps.Count - 1].ValueType(parent);
        }

        public bool TrySetValue(object value)
        {
            if (_steps.Count == 0)
            {
                return false;
            }

            var parent = _root;
            for (var i = 0; i < _steps.Count - 1; i++)
            {
                if (parent == null || !_steps[i].TryRead(parent, out parent))
                {
                    return false;
                }
            }

            return parent != null && _steps[_steps.Count - 1].TryWrite(parent, value);
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                Unsubscribe();
                _root = null;
            }
        }

        private void Unsubscribe()
        {
            foreach (var action in _unsubscribe)
            {
                action();
            }

            _unsubscribe.Clear();
        }

        private void Resubscribe()
        {
            Unsubscribe();
            if (_disposed)
            {
                return;
            }

            var current = _root;
            for (var i = 0; i < _steps.Count && current != null; i++)
            {
                var step = _steps[i];
                if (step.Name != null && current is INotifyPropertyChanged notifying)
                {
                    PropertyChangedEventHandler handler = (sender, args) =>
                    {
                        if (string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == step.Name)
                        {
                            OnStepChanged();
                        }
                    };
                    notifying.PropertyChanged += handler;
                    _unsubscribe.Add(() => notifying.PropertyChanged -= handler);
                }
                else if (step.Name == null && current is INotifyCollectionChanged collection)
                {
                    NotifyCollectionChangedEventHandler handler = (sender, args) => OnStepChanged();
                    collection.CollectionChanged += handler;
                    _unsubscribe.Add(() => collection.CollectionChanged -= handler);
                }

                if (!step.TryRead(current, out current))
                {
                    break;
                }
            }
        }

        private void OnStepChanged()
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }

                Resubscribe();
            }

            Changed?.Invoke(this, EventArgs.Empty);
        }

        private sealed class Step
        {
            public Step(string name, string index)
            {
                Name = name;
                Index = index;
            }

            public string Name { get; }

            public string Index { get; }

            public bool TryRead(object source, out object value)
            {
                value = null;
                if (Name != null)
                {
                    var property = MvxPropertyLookup.Find(source.GetType(), Name);
                    if (property == null || !property.CanRead)
                    {
                        var field = source.GetType().GetField(Name, BindingFlags.Public | BindingFlags.Instance);
                        if (field == null)
                        {
                            return false;
                        }

                        value = field.GetValue(source);
                        return true;
                    }

                    try
                    {
                        value = property.GetValue(source);
                    }
                    catch (TargetInvocationException)
                    {
                        // As MvvmCross does, a getter that throws leaves the value unset.
                        return false;
                    }
                    return true;
                }

                if (source is IList list && int.TryParse(Index, NumberStyles.Integer, CultureInfo.InvariantCulture, out var position))
                {
                    if (position < 0 || position >= list.Count)
                    {
                        return false;
                    }

                    value = list[position];
                    return true;
                }

                if (source is IDictionary dictionary)
                {
                    if (!dictionary.Contains(Index))
                    {
                        return false;
                    }

                    value = dictionary[Index];
                    return true;
                }

                var indexer = Indexer(source.GetType());
                if (indexer == null)
                {
                    return false;
                }

                try
                {
                    value = indexer.GetValue(source, new[] { MvxValueTypes.MakeSafe(Index, indexer.GetIndexParameters()[0].ParameterType) });
                    return true;
                }
                catch (TargetInvocationException)
                {
                    return false;
                }
            }

            public Type ValueType(object source)
            {
                if (Name != null)
                {
                    return MvxPropertyLookup.Find(source.GetType(), Name)?.PropertyType
                           ?? source.GetType().GetField(Name, BindingFlags.Public | BindingFlags.Instance)?.FieldType;
                }

                return Indexer(source.GetType())?.PropertyType;
            }

            public bool TryWrite(object source, object value)
            {
                if (Name != null)
                {
                    var property = MvxPropertyLookup.Find(source.GetType(), Name);
                    if (property != null && property.CanWrite && property.GetSetMethod() != null)
                    {
                        property.SetValue(source, MvxValueTypes.MakeSafe(value, property.PropertyType));
                        return true;
                    }

                    var field = source.GetType().GetField(Name, BindingFlags.Public | BindingFlags.Instance);
                    if (field == null || field.IsInitOnly)
                    {
                        return false;
                    }

                    field.SetValue(source, MvxValueTypes.MakeSafe(value, field.FieldType));
                    return true;
                }

                if (source is IList list && int.TryParse(Index, NumberStyles.Integer, CultureInfo.InvariantCulture, out var position) && position >= 0 && position < list.Count)
                {
                    list[position] = value;
                    return true;
                }

                var indexer = Indexer(source.GetType());
                if (indexer == null || !indexer.CanWrite)
                {
                    return false;
                }

                indexer.SetValue(source, MvxValueTypes.MakeSafe(value, indexer.PropertyType), new[] { MvxValueTypes.MakeSafe(Index, indexer.GetIndexParameters()[0].ParameterType) });
                return true;
            }

            private static PropertyInfo Indexer(Type type)
            {
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetIndexParameters().Length == 1)
                    {
                        return property;
                    }
                }

                return null;
            }
        }
    }
}

namespace LorviNo.Core.Models.Base
{
    /// <summary>
    /// Wraps a value that may be missing, so the property itself is never null. Compared with null,
    /// it equals null when no value is held.
    /// </summary>
    public readonly struct NotNull<T> where T : class
    {
        public NotNull(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public bool HasValue => Value != null;

        public static bool operator ==(NotNull<T> notNull, T value) => Equals(notNull.Value, value);

        public static bool operator !=(NotNull<T> notNull, T value) => !Equals(notNull.Value, value);

        public override bool Equals(object obj) => obj is NotNull<T> other ? Equals(Value, other.Value) : Equals(Value, obj);

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;
    }
}

// Stand-in for MvvmCross (IMvxValueConverter, MvxValueConverter, MvxValueConverter<TFrom, TTo>):
// binding value converters; the typed form converts values of its source type and passes on
// anything else as null.
using System;
using System.Globalization;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException($"{GetType().Name} does not convert");
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException($"{GetType().Name} does not convert back");
        }
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TFrom typed)
            {
                return Convert(typed, targetType, parameter, culture);
            }

            if (value == null && default(TFrom) == null)
            {
                return Convert(default(TFrom), targetType, parameter, culture);
            }

            // Here a value of another type gives null, and an exception from the typed Convert
            // reaches the caller. MvvmCross's typed converter instead catches a failed cast or
            // conversion and returns MvxBindingConstant.UnsetValue.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TTo typed)
            {
                return ConvertBack(typed, targetType, parameter, culture);
            }

            if (value == null && default(TTo) == null)
            {
                return ConvertBack(default(TTo), targetType, parameter, culture);
            }

            return null;
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException($"{GetType().Name} does not convert");
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException($"{GetType().Name} does not convert back");
        }
    }
}

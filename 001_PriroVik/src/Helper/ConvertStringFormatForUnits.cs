/*
 * Binding converter for quantities. If sData.isDouble accepts the value, it formats the double
 * with the ConverterParameter format string and the unit decimal count; other values pass through
 * unchanged. ConvertBack always throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace PriroVik.Helper
{
    public class ConvertStringFormatForUnits : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (sData.isDouble(value))
                return sData.stringFormat((string)parameter, (double)value, sData.UnitDecimal());
            else
                return value;
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

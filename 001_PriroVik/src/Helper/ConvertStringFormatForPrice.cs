/*
 * Binding converter for prices. If sData.isDouble accepts the value, it formats the double with
 * the ConverterParameter format string and the price decimal count; other values pass through
 * unchanged. ConvertBack always throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace PriroVik.Helper
{
    public class ConvertStringFormatForPrice : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (sData.isDouble(value))
                return sData.stringFormat((string)parameter, (double)value, sData.PriceDecimal());
            else
                return value;
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Formats each bound value through sData.stringFormat, with the converter parameter as the format
 * string; converting back always throws.
 */
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace PriroVik.Helper
{
    public class ConvertStringFormatForTotal : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no type check here, so a null or non-double value makes the unboxing cast
            // throw.
            return sData.stringFormat((string)parameter,(double)value);
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

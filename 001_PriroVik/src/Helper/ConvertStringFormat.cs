/*
 * Formats bound values for display through sData.stringFormat, using the converter parameter as
 * the format string; converting back to the source always throws.
 */
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace PriroVik.Helper
{
    public class ConvertStringFormat : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that sData.isDouble rejects pass through untouched.
            if (sData.isDouble(value))
                return sData.stringFormat((string)parameter,(double) value);
            else
                return value;
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

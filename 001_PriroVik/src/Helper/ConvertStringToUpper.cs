/*
 * Binding converter that upper-cases the ConverterParameter if one is given, otherwise the bound
 * value. The culture used is sData._CurrentCulture, then the binding culture, then the current
 * culture. Null yields an empty string, and ConvertBack always throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace PriroVik.Helper
{
    /// <summary>
    /// ConverterParameter ile verilen başlığı (yoksa bağlanan değeri) büyük harfe çevirir
    /// </summary>
    public class ConvertStringToUpper : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object text = parameter ?? value;
            if (text == null)
                return "";
            return text.ToString().ToUpper(sData._CurrentCulture ?? culture ?? CultureInfo.CurrentCulture);
        }
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Turns a base64-encoded image string from a binding into an ImageSource, using a placeholder file
 * when the string is blank; converting back is not supported.
 */
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace PriroVik.Helper
{
    public class ConverterBase64ImageSource : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is not a string.
            string base64String = (string)value;
            if (string.IsNullOrWhiteSpace(base64String))
            {
                return ImageSource.FromFile("noPhoto.png");
            }
            else
            {
                byte[] ImageFotoBase64 = System.Convert.FromBase64String(base64String);
                // The string is decoded once, and the factory hands each load a fresh MemoryStream
                // over the same bytes.
                return ImageSource.FromStream(() => { return new MemoryStream(ImageFotoBase64); });
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

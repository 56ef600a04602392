/*
 * XAML markup extension that turns the resource ID in Source into an ImageSource loaded from an
 * embedded resource.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.MarkupExtensions
{
    [ContentProperty("Source")]
    public class ImageSourceExtension : IMarkupExtension
    {
        public string Source { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null Source yields null.
            if (Source == null)
            {
                return null;
            }
            return ImageSource.FromResource(Source);
        }
    }
}

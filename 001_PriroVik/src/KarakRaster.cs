/*
 * ContentView whose OpacityRatio is a percentage, defaulting to 100, that sets Opacity to the
 * ratio divided by 100.
 */
using Xamarin.Forms;

namespace PriroVik
{
    /// <summary>
    /// Sayfa içeriğini saran görünüm; OpacityRatio (0-100) içeriğin saydamlığını verir
    /// </summary>
    public class KarakRaster : ContentView
    {
        /// <summary>
        /// For example, 40 gives an Opacity of 0.4. The callback runs only on a change, so the
        /// default of 100 leaves Opacity at its own default.
        /// </summary>
        public static readonly BindableProperty OpacityRatioProperty = BindableProperty.Create(nameof(OpacityRatio), typeof(double), typeof(KarakRaster), 100d,
            propertyChanged: (b, o, n) => ((KarakRaster)b).Opacity = (double)n / 100d);

        public double OpacityRatio
        {
            get { return (double)GetValue(OpacityRatioProperty); }
            set { SetValue(OpacityRatioProperty, value); }
        }
    }
}

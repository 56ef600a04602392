/*
 * Content page base whose constructor turns on the iOS safe-area setting, so pages derived from it
 * inherit that setting.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
namespace PriroVik.CustomControls
{
    public class mContentPage : ContentPage
    {
        public mContentPage()
        {
            On<iOS>().SetUseSafeArea(true);
        }
    }
}

using Xamarin.Forms;

namespace PriroVik.CustomControls
{
    /// <summary>
    /// Büyük resim kabı: içindeki resmi (Content) tüm alana yayarak gösterir
    /// </summary>
    public class ZoomImage : ContentView
    {
    }
}

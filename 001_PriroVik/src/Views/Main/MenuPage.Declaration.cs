using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    public partial class MenuPage : ContentPage
    {
    }
}

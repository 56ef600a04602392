using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;


namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignPage : Rg.Plugins.Popup.Pages.PopupPage
    {
    }
}

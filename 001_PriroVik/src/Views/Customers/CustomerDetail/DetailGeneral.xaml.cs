/*
 * Shows the general tab of a customer card. The constructor keeps the card, builds the XAML, sets
 * the localized title and info icon, and binds the page to the card so the XAML bindings read its
 * fields.
 */
using PriroVik.EntityMain.Customer.CARD;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers.CustomerDetail
{
    /// <summary>
    /// Cari kart detayı: genel bilgiler sekmesi (kod, unvan, vergi bilgileri, bakiye).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailGeneral : CustomControls.mContentPage
    {
        eCustomerCardDefination _Card;

        public DetailGeneral(eCustomerCardDefination Card)
        {
            _Card = Card;
            InitializeComponent();
            Title = MobileLanguages.Language.Customer.lngCustomer.General;
            IconImageSource = "infoCard.png";
            BindingContext = _Card;
        }
    }
}

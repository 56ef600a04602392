/*
 * Shows the general tab of a stock card page: it sets the tab title and icon, binds the card, and
 * fills the balance, unit and barcode labels from the card's values.
 */
using PriroVik.Helper;
using MobileLanguages;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sDetailGeneral : PriroVik.CustomControls.mContentPage
    {

        PriroVik.EntityMain.Stock.eStockCard _Card;

        public sDetailGeneral(PriroVik.EntityMain.Stock.eStockCard Card)
        {
            _Card = Card;
            InitializeComponent();
            Title = Language.Customer.lngCustomer.General;
            IconImageSource = "infoCard.png";
            BindingContext = _Card;
            // With a null card only the title, icon and binding are set, and the labels keep
            // whatever the XAML gives them.
            if (_Card != null)
            {
                // Deliverable balance is BALANCE minus RESERVED (for example 10 and 3 give 7), and
                // all three values use the format string from sData.UnitDecimal().
                lblBakiye.Text = Language.Stock.lngStock.ActualBalance + " : " + _Card.BALANCE.ToString(sData.UnitDecimal()) + "  -  " +
                    Language.Stock.lngStock.OrderRezerve + " : " + _Card.RESERVED.ToString(sData.UnitDecimal()) + "  -  " +
                    Language.Stock.lngStock.DeliverableBalance + " : " + (_Card.BALANCE - _Card.RESERVED).ToString(sData.UnitDecimal());
                // The first unit supplies the name and barcode; a second unit supplies only its
                // name, and any further units are not shown.
                if (_Card.Units != null && _Card.Units.Count > 0)
                {
                    lblFirstUnit.Text = _Card.Units[0].NAME;
                    lblBarcode.Text = _Card.Units[0].BARCODE;
                    if (_Card.Units.Count > 1)
                    {
                        lblSecondUnit.Text = _Card.Units[1].NAME;
                    }
                }
            }
        }
    }
}

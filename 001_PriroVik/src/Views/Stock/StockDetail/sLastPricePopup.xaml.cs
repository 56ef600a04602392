/*
 * Shows a popup listing a customer's last prices, titled as buying or sales prices according to
 * PriceType. The list is bound in the constructor, and on each appearance ItemsSource is set again
 * from a copy of the stored list. Each cell fills its VAT label as it appears. Row selection is
 * cleared at once, and background taps do not close the popup.
 */
using PriroVik.EntityMain.Stock;
using MobileLanguages.Language.Stock;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sLastPricePopup : PopupPage
    {
        List<eCustomerLastPrice> _LastPrice;

        public sLastPricePopup(List<eCustomerLastPrice> LastPrice, int PriceType)
        {
            this._LastPrice = LastPrice;
            InitializeComponent();
            lstLastPrice.BindingContext = LastPrice;

            // PriceType 1 picks the buying-prices title; any other value, such as 2, picks the
            // sales-prices title.
            lblPriceName.Text = PriceType == 1 ? lngStock.LatestBuyingPrices : lngStock.LatestSalesPrices;
        }

        protected override void OnAppearing()
        {

            if (_LastPrice != null)
            {
                // ToList hands the list view a new list on each appearance; when the stored list
                // is null, ItemsSource is left unset.
                lstLastPrice.ItemsSource = _LastPrice.ToList();
            }

            base.OnAppearing();
        }

        protected async override void OnDisappearing()
        {
            await Task.Delay(100);
            base.OnDisappearing();
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the area outside it is tapped.
            return false;
        }


        private void lstLastPrice_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection right away leaves no row highlighted and lets the same row be
            // tapped again.
            lstLastPrice.SelectedItem = null;
        }

        async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(100);
            // Pops every open popup, not just this one.
            await Navigation.PopAllPopupAsync();
        }

        void ViewCell_Appearing(object sender, EventArgs e)
        {
            var viewCell = (ViewCell)sender;
            var item = viewCell.BindingContext as eCustomerLastPrice;

            if (item != null)
            {
                var cellLabel = viewCell.FindByName<Label>("lblVatStatus");
                if (cellLabel != null)
                {
                    // A VATINC of 1 shows tax as including; any other value, including 0, shows
                    // excluding.
                    if (item.VATINC == 1)
                        cellLabel.Text = MobileLanguages.Language.Fiche.lngFiche.Tax + " : " + MobileLanguages.Language.Fiche.lngFiche.Including;
                    else cellLabel.Text = MobileLanguages.Language.Fiche.lngFiche.Tax + " : " + MobileLanguages.Language.Fiche.lngFiche.Excluding;
                }
            }
        }
    }
}

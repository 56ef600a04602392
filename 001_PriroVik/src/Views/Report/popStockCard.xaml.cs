/*
 * Shows a popup where the user searches stock cards and picks one. Each change of the search text
 * reloads the cards from the local stock store, filtered by that text, and sorts them by the
 * stored order setting. The stock field is shared by the buttons: Select fills it and Close clears
 * it. When the page disappears, that field is broadcast under "popStock", so subscribers receive
 * the chosen card, or null if none was picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.SQLiteManager.Stock;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popStockCard : PopupPage
    {
        /// <summary>
        /// Starts as null, so any dismissal without a selection broadcasts null.
        /// </summary>
        eStockCard stock;
        IList<eStockCard> _stockList;
        /// <summary>
        /// Code seeds the search text, so the first query is already filtered by it.
        /// </summary>
        public popStockCard(string Code)
        {
            InitializeComponent();
            txtSearchBar.Text = Code;
            GetStockList();
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open on a background tap, so it closes through the
            // Close or Select handlers.
            return false;
        }

        protected override void OnAppearing()
        {
            Device.BeginInvokeOnMainThread(() => txtSearchBar.Focus());
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Runs however the popup closes, which is why Close clears stock before popping.
            MessagingCenter.Send(this, "popStock", stock);
            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetStockList();
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            stock = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }

        private async void GetStockList()
        {
            // The store is disposed only after the awaited query and the sorting finish.
            using (StockLocalDB w = new StockLocalDB())
            {
                _stockList = await w.stockCardList(txtSearchBar.Text, true);
                OrderByStockList(_stockList);
            }
        }

        void OrderByStockList(IList<eStockCard> list)
        {
            // With no local settings, ItemsSource is left as it was and the list is not refreshed.
            if (sData.LocalDb != null)
            {
                if (list != null && list.Count > 0)
                {
                    // Values 0 to 3 sort by code or name, ascending or descending. Any other value
                    // keeps the query's order.
                    switch (sData.LocalDb.StockOrderBy)
                    {
                        case 0:
                            list = list.OrderBy(z => z.CODE).ToList();
                            break;
                        case 1:
                            list = list.OrderByDescending(z => z.CODE).ToList();
                            break;
                        case 2:
                            list = list.OrderBy(z => z.NAME).ToList();
                            break;
                        case 3:
                            list = list.OrderByDescending(z => z.NAME).ToList();
                            break;
                    }
                }
                lstCardList.ItemsSource = list;
            }
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            if (lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.ChooseErrorMessage);
                return;
            }
            // The as cast gives null if the selected item is not an eStockCard.
            stock = lstCardList.SelectedItem as eStockCard;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }
    }
}

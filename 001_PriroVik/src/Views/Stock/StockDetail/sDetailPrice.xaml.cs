/*
 * Shows a stock card's prices, filtered by the active user's authorization. The constructor
 * chooses which defined prices to bind and which price sections to show. Two buttons open a popup
 * with the card's Top10 sales or purchase price lists, or show a short message when the list is
 * empty. The appearing and disappearing overrides keep a flag that stops that message once the
 * page has gone.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sDetailPrice : CustomControls.mContentPage
    {
        PriroVik.EntityMain.Stock.eStockCard _Detail;
        /// <summary>
        /// Stays null when no card or authorization is given, the card has no prices, or the user
        /// has neither price right.
        /// </summary>
        List<PriroVik.EntityMain.Stock.eStockPrice> _DefinedPrice;
        /// <summary>
        /// Becomes true in OnDisappearing and is checked before any message is shown.
        /// </summary>
        bool isPageClosed;
        public sDetailPrice(PriroVik.EntityMain.Stock.eStockCard Detail)
        {
            _Detail = Detail;
            InitializeComponent();
            this.Title = MobileLanguages.Language.Stock.lngStock.Prices;
            this.IconImageSource = "priceStock.png";

            if (Detail != null)
            {
                var authorization = PriroVik.Helper.sData.ActiveUser.AuthorizationDetail;
                if (authorization != null)
                {
                    if (_Detail.Price != null && _Detail.Price.Count > 0)
                    {
                        // Both rights keep the full list. Only the sales right keeps TYPE 2
                        // entries, and only the purchase right keeps TYPE 1. For example, with
                        // SalesPrice true and PurchasePrice false, the second test fails and the
                        // third keeps TYPE 2.
                        if (authorization.PurchasePrice && authorization.SalesPrice)
                            _DefinedPrice = _Detail.Price;
                        else if(!authorization.PurchasePrice && !authorization.SalesPrice)
                            _DefinedPrice = null;
                        else if(!authorization.PurchasePrice)
                            _DefinedPrice = _Detail.Price.Where(z => z.TYPE == 2).ToList();
                        else if (!authorization.SalesPrice)
                            _DefinedPrice = _Detail.Price.Where(z => z.TYPE == 1).ToList();
                    }

                    // DefaultPrice controls the defined-price section separately from the filter
                    // above, so the section can be visible with a null list.
                    lstDefinedPrice.BindingContext = _DefinedPrice;
                    stackLastPurchPrice.IsVisible = authorization.PurchasePrice;
                    stackDefinedPrice.IsVisible = authorization.DefaultPrice;
                    stackLastSalesPrice.IsVisible = authorization.SalesPrice;
                }
            }
        }

        protected override void OnAppearing()
        {
            isPageClosed = false;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            isPageClosed = true;
            base.OnDisappearing();
        }

        private void lstDefinedPrice_ItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            // Clearing the selection lets the same row be tapped again.
            lstDefinedPrice.SelectedItem = null;
        }

        private async void btnkLastSalesPrice_Clicked(object sender, EventArgs e)
        {
            if (_Detail.Top10SalesPrice != null && _Detail.Top10SalesPrice.Count > 0)
            {
                await System.Threading.Tasks.Task.Delay(50);
                // The second argument tells the popup which list it gets: 2 here for sales, 1 in
                // the purchase handler.
                await Navigation.PushPopupAsync(new sLastPricePopup(_Detail.Top10SalesPrice, 2));
            }
            else
            {
                // Skips the message if the page has already disappeared.
                if (!isPageClosed)
                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SalesPricesNotFound);
            }
        }

        private async void btnLastPurchPrice_Clicked(object sender, EventArgs e)
        {
            if (_Detail.Top10PurchasePrice != null && _Detail.Top10PurchasePrice.Count > 0)
            {
                await System.Threading.Tasks.Task.Delay(50);
                await Navigation.PushPopupAsync(new sLastPricePopup(_Detail.Top10PurchasePrice, 1));
            }
            else
            {
                if (!isPageClosed)
                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.PurchasePricesNotFound);
            }
        }
    }
}

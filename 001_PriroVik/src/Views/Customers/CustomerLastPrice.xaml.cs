/*
 * Shows a popup listing a customer's recent prices: buying prices when the price type is 1, with
 * no select button, otherwise sales prices from which one entry can be picked. The list passed in
 * is bound to the ListView and copied into its ItemsSource on appearing and on pull-to-refresh,
 * and each cell sets its tax label from the item's VATINC flag. Picking an item broadcasts it
 * through MessagingCenter under "customerPrice" and then closes all open popups, so a subscriber
 * must already be registered to receive it.
 */
using PriroVik.EntityMain.Stock;
using MobileLanguages.Language.Stock;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages.Language.Fiche;

namespace PriroVik.Views.Customers
{	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerLastPrice : PopupPage
	{
		private int _PriceType;
		private List<eCustomerLastPrice> _CustomerPrice;


        public CustomerLastPrice(int PriceType, List<eCustomerLastPrice> CustomerPrice)
		{
            _PriceType = PriceType;
            _CustomerPrice = CustomerPrice;
            InitializeComponent();


            // Only the value 1 hides the select button; any other value is treated as sales
            // prices.
            if(_PriceType == 1)
            {
                lblHeader.Text = lngStock.LatestBuyingPrices;
                btnSelect.IsVisible = false;
            }
            else
            {
                lblHeader.Text = lngStock.LatestSalesPrices;
            }

            lstCustomerPrice.BindingContext = _CustomerPrice;
          
        }
        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps a tap outside the popup from closing it, so only the two
            // buttons dismiss it.
            return false;
        }

        protected override void OnAppearing()
        {
            if(_CustomerPrice != null)
            {
                // A null list leaves ItemsSource unset, so the popup simply shows an empty list.
                lstCustomerPrice.ItemsSource = _CustomerPrice.ToList();
            }
            base.OnAppearing();

        }

        async void btnSelect_Clicked(object sender, EventArgs e)
        {
            if(lstCustomerPrice.SelectedItem != null)
            {
                var customerPrice = lstCustomerPrice.SelectedItem as eCustomerLastPrice;
                if (customerPrice != null)
                {
                    // The message is sent only when the selection casts to eCustomerLastPrice, but
                    // the popups close either way.
                    Xamarin.Forms.MessagingCenter.Send(this, "customerPrice", customerPrice);
                }

                await Task.Delay(100);
                await Navigation.PopAllPopupAsync(true);
            }
            else
            {
                // With nothing selected the popup stays open and only a message is shown.
                PriroVik.Helper.sData.LongMessage(lngCommon.ChooseErrorMessage);
            }
        }

        async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }
        void viewCustomerPriceList_Appearing(object sender, EventArgs e)
        {   
            var cell = (ViewCell)sender;

            var item = cell.BindingContext as eCustomerLastPrice;
            if (item != null)
            {
                var lblVatStatus = cell.FindByName<Label>("lblVatStatus");

                if(lblVatStatus != null)
                {
                    // A VATINC of 1 shows the price as including tax; every other value shows it
                    // as excluding tax.
                    if(item.VATINC == 1)
                    {
                        lblVatStatus.Text = lngFiche.Tax + " : " + lngFiche.Including;

                    }
                    else
                    {
                        lblVatStatus.Text = lngFiche.Tax + " : " + lngFiche.Excluding;

                    }

                }
            }
        }

        void lstCustomerPrice_Refreshing(object sender, EventArgs e)
        {
            if(_CustomerPrice != null)
            {
                lstCustomerPrice.ItemsSource = _CustomerPrice.ToList();
            }
            // The refresh spinner is cleared even when the list is null and nothing was reloaded.
            lstCustomerPrice.IsRefreshing = false;
        }
    }
}

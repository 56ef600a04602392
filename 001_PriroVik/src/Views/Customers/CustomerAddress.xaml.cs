/*
 * Shows a popup list of customer addresses that the user can narrow with a search bar and pick one
 * from. The constructor keeps the full list, and the search handler rebuilds the displayed items
 * from it on each text change. The select button stores the chosen address and the close button
 * clears it; both then pop all popups. When the page disappears, it broadcasts the stored address
 * through MessagingCenter under "customerAddress", so listeners get either the pick or null.
 */
using PriroVik.EntityMain.Customer.CARD;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerAddress : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Full list given to the constructor; filtering always starts from it, so clearing the
        /// search brings back every entry.
        /// </summary>
        IList<eCustomerAddress> _customerAddress;
        /// <summary>
        /// Value broadcast in OnDisappearing; it stays null unless a selection was confirmed.
        /// </summary>
        eCustomerAddress _selectedAddress;

        public CustomerAddress(IList<eCustomerAddress> CustomerAddress)
        {
            InitializeComponent();
            btnSelect.IsEnabled = true;
            _customerAddress = CustomerAddress;
            Helper.sData.hideIndicator(indicator);

            lstCustomerAddress.BindingContext = _customerAddress;
        }

        /// <summary>
        /// Returning false keeps the popup open on background taps, so it closes only through the
        /// two buttons.
        /// </summary>
        protected override bool OnBackgroundClicked() => false;

        private void btnSelect_Clicked(object sender, EventArgs e)
        {
            SelectAddress();
        }

        async void SelectAddress()
        {
            // With nothing selected, a message is shown and the popup stays open.
            if (lstCustomerAddress.SelectedItem == null)
            {
                await Task.Delay(50);

                Helper.sData.ShortMessage(lngCommon.ChooseErrorMessage);

                return;
            }

            // Stored before popping, because OnDisappearing reads it as the page closes.
            _selectedAddress = lstCustomerAddress.SelectedItem as eCustomerAddress;

            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            // Cleared so that closing reports null even after an earlier selection.
            _selectedAddress = null;

            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        protected override void OnDisappearing()
        {
            // Sent on every disappearance, with null when no address was confirmed.
            MessagingCenter.Send(this, "customerAddress", _selectedAddress);

            base.OnDisappearing();
        }

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            string SearchText = txtSearchBar.Text;
            var customerAddress = _customerAddress;

            // Blank or whitespace-only text skips filtering and shows the whole list.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // Eight fields are tested lowercased, uppercased and as typed; for example, "ank"
                // matches a CITY of "Ankara" through the lowercase comparison.
                customerAddress = customerAddress.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower()) || c.NAME.ToLower().Contains(SearchText.ToLower()) || c.CITY.ToLower().Contains(SearchText.ToLower()) || c.TOWN.ToLower().Contains(SearchText.ToLower()) || c.COUNTRY.ToLower().Contains(SearchText.ToLower()) || c.DISTRICT.ToLower().Contains(SearchText.ToLower()) || c.ADDR1.ToLower().Contains(SearchText.ToLower()) || c.ADDR2.ToLower().Contains(SearchText.ToLower()) || c.CODE.ToUpper().Contains(SearchText.ToUpper()) || c.NAME.ToUpper().Contains(SearchText.ToUpper()) || c.CITY.ToUpper().Contains(SearchText.ToUpper()) || c.TOWN.ToUpper().Contains(SearchText.ToUpper()) || c.COUNTRY.ToUpper().Contains(SearchText.ToUpper()) || c.DISTRICT.ToUpper().Contains(SearchText.ToUpper()) || c.ADDR1.ToUpper().Contains(SearchText.ToUpper()) || c.ADDR2.ToUpper().Contains(SearchText.ToUpper()) || c.CODE.Contains(SearchText) || c.CITY.Contains(SearchText) || c.TOWN.Contains(SearchText) || c.COUNTRY.Contains(SearchText) || c.DISTRICT.Contains(SearchText) || c.ADDR1.Contains(SearchText) || c.ADDR2.Contains(SearchText) || c.NAME.Contains(SearchText)).ToList();
            }

            if (customerAddress != null)
            {
                List<eCustomerAddress> adr = customerAddress.ToList();

                lstCustomerAddress.ItemsSource = adr;
            }
            else
                lstCustomerAddress.ItemsSource = customerAddress;
        }
    }
}

/*
 * Shows a popup that lists customer cards matching the search bar text, sorts them by a stored
 * preference and passes the chosen card to other pages. The constructor puts the given code in the
 * search bar and loads the list, and each text change reloads it. Select loads the full card and
 * closes all popups. When the page disappears it sends the card, or null if none was chosen, as
 * the "popCustomer" message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using PriroVik.SQLiteManager.Customer;
using PriroVik.Helper;
using System.Collections.Generic;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using PriroVik.EntityMain.Customer.CARD;


namespace PriroVik.Views.Report
{
    public partial class popCustomerCard : PopupPage
    {
        /// <summary>
        /// This is the result sent on disappearing. It stays null until Select loads a card, and
        /// Close sets it back to null.
        /// </summary>
        private eCustomerCard customer;
        IList<eCustomerCardDefination> _customerList;
        public popCustomerCard(string Code)
        {
            InitializeComponent();
            txtSearchBar.Text = Code;
            GetCustomerList();
        }

        protected override void OnAppearing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                txtSearchBar.Focus();
            });

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Send<popCustomerCard, eCustomerCard>(this, "popCustomer", customer);

            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetCustomerList();
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            customer = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }

        /// <summary>
        /// Each call reads the search text at that moment and queries the local database again, so
        /// the list follows what was typed.
        /// </summary>
        async void GetCustomerList()
        {
            using (CustomerLocalDB _db = new CustomerLocalDB())
            {
                _customerList = await _db.customerCardList(txtSearchBar.Text, true);
                OrderByCustomerList(_customerList);
            }
        }

        /// <summary>
        /// Values 0 and 1 sort by code, 2 and 3 by definition, and 4 and 5 by balance, ascending
        /// then descending. For example, 5 puts the highest balance first. Any other value keeps
        /// the query order. If LocalDb is null, the list shown is not replaced.
        /// </summary>
        private void OrderByCustomerList(IList<eCustomerCardDefination> list)
        {
            if (sData.LocalDb != null)
            {
                if (list != null && list.Count > 0)
                {
                    switch (sData.LocalDb.CustomerOrderBy)
                    {
                        case 0: list = list.OrderBy(z => z.CODE).ToList(); break;
                        case 1: list = list.OrderByDescending(z => z.CODE).ToList(); break;
                        case 2: list = list.OrderBy(z => z.DEFINITION_).ToList(); break;
                        case 3: list = list.OrderByDescending(z => z.DEFINITION_).ToList(); break;
                        case 4: list = list.OrderBy(z => z.BALANCE).ToList(); break;
                        case 5: list = list.OrderByDescending(z => z.BALANCE).ToList(); break;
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
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
                return;
            }

            using (CustomerLocalDB _db = new CustomerLocalDB())
            {
                // This second check catches a selected item that is not a card definition.
                eCustomerCardDefination _select = lstCardList.SelectedItem as eCustomerCardDefination;
                if (_select == null)
                {
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
                    return;
                }

                // The card is set before the popups close, so OnDisappearing sends this card
                // rather than null.
                customer = _db.customerCardDetail(_select.LOGICALREF, _select.CODE);
                await Task.Delay(100);
                await Navigation.PopAllPopupAsync(true);
            }
        }
    }
}

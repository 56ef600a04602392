/*
 * Lets the user pick one salesman from a list read from the local database, narrowing the list
 * through a search bar. The constructor loads the full list once into _salesmanList, and searches
 * only change what the list view shows. Select stores the chosen row and Close clears it. Both
 * then pop all popups, and OnDisappearing broadcasts salesmanCard under "popSalesman", so
 * subscribers receive null when the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.CustomControls;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.SQLiteManager.General;
using MobileLanguages.Language.Common;
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popSalesmanCard : PopupPage
    {
        /// <summary>
        /// Stays null until btnSelect sets it. btnClose resets it to null, so a cancelled pick is
        /// reported as null.
        /// </summary>
        eSalesman salesmanCard;
        List<eSalesman> _salesmanList;
        public popSalesmanCard()
        {
            InitializeComponent();
            GetCardList();
        }

        /// <summary>
        /// Returning false stops a tap outside the popup from closing it, so only the buttons
        /// dismiss the page.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        protected override void OnAppearing()
        {
            // Posted to the main thread so the focus request runs after the page starts appearing.
            Device.BeginInvokeOnMainThread(() => {
                txtSearchBar.Focus();
            });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            try
            {
                // Sending from OnDisappearing reports the current selection however the page
                // closes, and any exception from the send is swallowed.
                MessagingCenter.Send(this, "popSalesman", salesmanCard);
            }
            catch (Exception)
            {
            }
            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            string SearchText = txtSearchBar.Text;
            // Each search starts from the full loaded list, so deleting text widens the results
            // again, and blank text shows every salesman. For example, "ab" matches code "XAB1"
            // through the lowercase comparison.
            List<eSalesman> _filteredList = _salesmanList;

            if (!string.IsNullOrWhiteSpace(SearchText))
                _filteredList = _filteredList.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower())
                        || c.DEFINITION_.ToLower().Contains(SearchText.ToLower())
                        || c.CODE.ToUpper().Contains(SearchText.ToUpper())
                        || c.DEFINITION_.ToUpper().Contains(SearchText.ToUpper())
                        || c.CODE.Contains(SearchText)
                        || c.DEFINITION_.Contains(SearchText))
                       .ToList();

            if (_filteredList != null)
            {
                var _sorted_Filteredlist = _filteredList.ToList();
                lstCardList.ItemsSource = _sorted_Filteredlist;
            }
            else
                lstCardList.ItemsSource = _filteredList;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            salesmanCard = null;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        private void GetCardList()
        {
            // The database handle is disposed once the rows are read, and _salesmanList keeps them
            // for later searches.
            using (var generalLocalDB = new GeneralLocalDB())
            {
                _salesmanList = generalLocalDB.GetSalesmanList();
                this.lstCardList.ItemsSource = _salesmanList;
            }
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            // With no row selected, a short message is shown and the popup stays open.
            if (lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);
                sData.ShortMessage(lngCommon.ChooseErrorMessage);
                return;
            }
            salesmanCard = lstCardList.SelectedItem as eSalesman;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

    }
}

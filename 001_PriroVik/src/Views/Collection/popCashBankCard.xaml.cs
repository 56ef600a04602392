/*
 * Shows a popup list of either cash cards or bank cards and reports the chosen one back through
 * MessagingCenter. The constructor stores the source code and starts loading the matching list.
 * The search bar narrows that list by code or name. Select stores the highlighted card and closes
 * the popup. Close clears the choice before closing. On disappearing, the page sends "popCash" or
 * "popBank" with the stored card, or with null if nothing was chosen.
 */
using PriroVik.Helper;
using PriroVik.Worker.Bank;
using PriroVik.Worker.Cash;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.Bank.BankCard;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Collection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popCashBankCard : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Stays null unless Select picks a cash card; OnDisappearing sends it as the "popCash"
        /// payload.
        /// </summary>
        private eCashCard cashCard;
        private IList<eCashCard> _cashList;

        private eBankCard bankCard;
        private IList<eBankCard> _bankList;

        /// <summary>
        /// Chooses the branch everywhere: 38 or 40 means cash cards, and any other value, including
        /// the default -1, means bank cards.
        /// </summary>
        private int _Source = -1;

        public popCashBankCard(int Source)
        {
            _Source = Source;
            InitializeComponent();
            GetCardList();
        }

        /// <summary>
        /// Returning false keeps the popup open when the user taps outside it.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        protected override void OnAppearing()
        {
            // The focus call is queued on the main thread so it runs once the page is showing.
            Device.BeginInvokeOnMainThread(() =>
            {
                txtSearchBar.Focus();
            });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            try
            {
                // The payload is null after Close, or when the page disappears without a
                // selection.
                if (_Source == 38 || _Source == 40)
                    MessagingCenter.Send(this, "popCash", cashCard);
                else
                    MessagingCenter.Send(this, "popBank", bankCard);
            }
            catch (Exception ex) { }

            base.OnDisappearing();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Blank text shows the full loaded list again. Otherwise "ab" matches a card whose
            // CODE is "XAB1" through the lower-case comparison.
            string SearchText = txtSearchBar.Text;

            if (_Source == 38 || _Source == 40)
            {
                // If the list has not loaded yet it is still null, so ItemsSource is set to null.
                IList<eCashCard> filterCardList = _cashList;

                if (!(string.IsNullOrWhiteSpace(SearchText)) && filterCardList != null)
                    filterCardList = filterCardList.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower()) || c.NAME.ToLower().Contains(SearchText.ToLower())
                        || c.CODE.ToUpper().Contains(SearchText.ToUpper()) || c.NAME.ToUpper().Contains(SearchText.ToUpper())
                        || c.CODE.Contains(SearchText) || c.NAME.Contains(SearchText)).ToList();

                if (filterCardList != null)
                {
                    var data = filterCardList.ToList();
                    lstCardList.ItemsSource = data;
                }
                else
                    lstCardList.ItemsSource = filterCardList;
            }
            else
            {
                IList<eBankCard> filterCardList = _bankList;

                if (!(string.IsNullOrWhiteSpace(SearchText)) && filterCardList != null)
                    filterCardList = filterCardList.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower()) || c.NAME.ToLower().Contains(SearchText.ToLower())
                        || c.CODE.ToUpper().Contains(SearchText.ToUpper()) || c.NAME.ToUpper().Contains(SearchText.ToUpper())
                        || c.CODE.Contains(SearchText) || c.NAME.Contains(SearchText)).ToList();

                if (filterCardList != null)
                {
                    var data = filterCardList.ToList();
                    lstCardList.ItemsSource = data;
                }
                else
                    lstCardList.ItemsSource = filterCardList;
            }
        }

        #region Button
        /// <summary>
        /// Both fields are cleared so OnDisappearing sends null to any subscriber.
        /// </summary>
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            cashCard = null;
            bankCard = null;

            await Task.Delay(100);

            await Navigation.PopAllPopupAsync();
        }

        /// <summary>
        /// This is async void, so the list arrives after the constructor returns; until then the
        /// list field is null. The manager is disposed once the await completes.
        /// </summary>
        private async void GetCardList()
        {
            if (_Source == 38 || _Source == 40)
            {
                using (wCashManager wCash = new wCashManager())
                {
                    _cashList = await wCash.cashCardList();
                    lstCardList.ItemsSource = _cashList;
                }
            }
            else
            {
                using (wBankManager wBank = new wBankManager())
                {
                    _bankList = await wBank.bankCardList();
                    lstCardList.ItemsSource = _bankList;
                }
            }
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            // With no selection the user gets a message and the popup stays open.
            if(lstCardList.SelectedItem == null)
            {
                await Task.Delay(50);

                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
                return;
            }

            // The as cast leaves the field null if the selected item is not of the expected type.
            if (_Source == 38 || _Source == 40)
                cashCard = lstCardList.SelectedItem as eCashCard;
            else
                bankCard = lstCardList.SelectedItem as eBankCard;

            await Task.Delay(100);

            await Navigation.PopAllPopupAsync();
        }
        #endregion
    }
}

/*
 * Shows a searchable list of bank cards; picking one opens a bank line detail report for that
 * card. The constructor binds the full card list, and the search handler swaps the list's source
 * for a filtered copy while _CardList keeps every card. On selection, the card's code and a report
 * name are written into the shared report parameters, which are then passed to a new ReportPage.
 */
#pragma warning disable 105
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;
using PriroVik.Helper;


using PriroVik.CustomControls;
using PriroVik.EntityMain.Report;
using PriroVik.Model.Report;
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.Model.Report.Bank;
using PriroVik.Helper;
using PriroVik.Model.Report;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Manager
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class mBankCardList : mContentPage
	{
        /// <summary>
        /// The unfiltered source, so every search starts from all cards and clearing the text
        /// restores them.
        /// </summary>
        IList<eBankCard> _CardList;
        /// <summary>
        /// Selection writes the card code and report name into this same object before passing it
        /// on.
        /// </summary>
        eReportParameter _Parameters;

        public mBankCardList(IList<eBankCard> CardList, eReportParameter Parameters)
        {
            _CardList = CardList;
            _Parameters = Parameters;

            InitializeComponent();

            Title = lngMain.BankCardList;
            lstBankCard.ItemsSource = _CardList;

            global::PriroVik.Helper.sData.hideIndicator(indicator);
        }


        async void lstBankCard_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null at the end raises this event again, and this check
            // makes that second call do nothing.
            if (lstBankCard.SelectedItem != null)
            {
                var _Card = lstBankCard.SelectedItem as eBankCard;
                if (_Card != null)
                {
                    _Parameters.GeneralCode = _Card.CODE;
                    _Parameters.ReportName = ("BankLineDetail");

                    global::PriroVik.Helper.sData.showIndicator(indicator);
                    await Navigation.PushAsync(new ReportPage(_Parameters, new eBankLine()));
                    global::PriroVik.Helper.sData.hideIndicator(indicator);


                    // Clearing the selection lets the same card be picked again after returning.
                    lstBankCard.SelectedItem = null;
                }
            }
        }
        
        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            IList<eBankCard> filteredList1 = _CardList;

            var SearchText = e.NewTextValue;

            if (!string.IsNullOrWhiteSpace(SearchText))
            {

                // A card matches when the text occurs in its code, name or main bank name,
                // ignoring case; for example "ab" matches a name "ABC".
                filteredList1 = (from c in filteredList1 where (c.CODE.ToLower().Contains(SearchText.ToLower()) || c.NAME.ToLower().Contains(SearchText.ToLower()) || c.MAINBANK_NAME.ToLower().Contains(SearchText.ToLower()) || c.CODE.ToUpper().Contains(SearchText.ToUpper()) || c.NAME.ToUpper().Contains(SearchText.ToUpper()) || c.MAINBANK_NAME.ToUpper().Contains(SearchText.ToUpper()) || c.CODE.Contains(SearchText) || c.MAINBANK_NAME.Contains(SearchText) || c.NAME.Contains(SearchText)) select c).ToList();

            }

            // Only null when _CardList was null and the search text is blank.
            if (filteredList1 != null)
            {
                var filteredClients = filteredList1.ToList();
                lstBankCard.ItemsSource = filteredClients;
            }
            else
            {
                lstBankCard.ItemsSource = filteredList1;
            }

        }

        /// <summary>
        /// Sets visibility and busy state together; the handlers above use the sData versions
        /// instead.
        /// </summary>
        private void showIndicator()
        {
            indicator.IsVisible = true;
            indicator.IsBusy = true;
        }

        private void hideIndicator()
        {
            indicator.IsVisible = false;
            indicator.IsBusy = false;
        }
    }
}

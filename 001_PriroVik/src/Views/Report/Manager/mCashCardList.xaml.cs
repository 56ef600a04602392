/*
 * Shows a list of cash cards that can be filtered by search text, and opens a cash line detail
 * report for the card the user picks. The stored parameters are filled in with the chosen card's
 * code and the report name, then passed to a new report page. Each filter starts from the full
 * list given to the constructor, so clearing the search brings back every card.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.Model.Report.Manager;
using PriroVik.EntityMain.Report;
using PriroVik.Model.Report.Cash;

namespace PriroVik.Views.Report.Manager
{
    public partial class mCashCardList : PriroVik.CustomControls.mContentPage
    {
        IList<eCashCard> _CardList;
        eReportParameter _Parameters;

        public mCashCardList(IList<eCashCard> CardList, eReportParameter Parameters)
        {
            _CardList = CardList;
            _Parameters = Parameters;

            InitializeComponent();

            this.Title = MobileLanguages.Language.Main.lngMain.CashCardList;

            // The list control is only available after InitializeComponent, so the source is
            // assigned here.
            lstCashCard.ItemsSource = _CardList;

            PriroVik.Helper.sData.hideIndicator(indicator);
        }

        async void lstCashCard_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstCashCard.SelectedItem != null)
            {
                if (lstCashCard.SelectedItem is eCashCard Source)
                {
                    _Parameters.GeneralCode = Source.CODE;
                    _Parameters.ReportName = "CashLineDetail";

                    PriroVik.Helper.sData.showIndicator(indicator);
                    await Navigation.PushAsync(new ReportPage(_Parameters, new eCashLine()));
                    PriroVik.Helper.sData.hideIndicator(indicator);
                }
            }
            // Clearing the selection lets the same card be tapped again; the handler then runs
            // once more with no selection, and the null check above skips it.
            lstCashCard.SelectedItem = null;
        }

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var _list = _CardList;

            var SearchText = e.NewTextValue;
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // A card matches when its code or name contains the text, in any letter case. For
                // example, "ab" matches the code "XAB1".
                _list = _list.Where(c => c.CODE.ToLower().Contains(SearchText.ToLower())
                                 || c.NAME.ToLower().Contains(SearchText.ToLower())
                                 || c.CODE.ToUpper().Contains(SearchText.ToUpper())
                                 || c.NAME.ToUpper().Contains(SearchText.ToUpper())
                                 || c.CODE.Contains(SearchText)
                                 || c.NAME.Contains(SearchText)).ToList();
            }

            if (_list != null)
            {
                // Each search gives the list control a new list instead of changing the full list.
                List<eCashCard> _llist = _list.ToList();
                lstCashCard.ItemsSource = _llist;
            }
            else
            {
                lstCashCard.ItemsSource = _list;
            }
        }
    }
}

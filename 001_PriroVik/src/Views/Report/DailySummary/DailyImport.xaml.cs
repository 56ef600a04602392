/*
 * Shows a searchable list of daily summary rows whose IOCODE is 1. The constructor filters the
 * given list once into _dailyList. getList narrows that stored list by search text and binds the
 * result to lstDailySummary. The search bar calls getList on every text change, so the list
 * refreshes as the user types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.DailySummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyImport : mContentPage
    {
        List<PriroVik.EntityMain.Report.DailySummary.eDailySummary> _dailyList;

        public DailyImport(List<PriroVik.EntityMain.Report.DailySummary.eDailySummary> list)
        {
            InitializeComponent();
            Title = MobileLanguages.Language.Report.lngReport.Input;

            // A null or empty input leaves _dailyList null, and getList then binds null.
            if (list != null && list.Count > 0)
            {
                _dailyList = list.Where(f => f.IOCODE == 1).ToList();
            }
            getList();
        }

        void getList(string SearchText = "")
        {
            // Each search starts from the stored IOCODE 1 rows, not from the previous search
            // result.
            List<PriroVik.EntityMain.Report.DailySummary.eDailySummary> _allList = _dailyList;

            // Blank or whitespace text skips filtering, so clearing the search bar brings back
            // every stored row.
            if (!string.IsNullOrWhiteSpace(SearchText) && _allList != null)
            {
                // A row matches if any of CUSTOMERNAME, DOCODE, EXPLAIN or LINEEXP contains the
                // text when compared in lower case, in upper case or as typed.
                _allList = _allList.Where(c => c.CUSTOMERNAME.ToLower().Contains(SearchText.ToLower()) ||
                                               c.DOCODE.ToLower().Contains(SearchText.ToLower()) ||
                                               c.EXPLAIN.ToLower().Contains(SearchText.ToLower()) ||
                                               c.LINEEXP.ToLower().Contains(SearchText.ToLower()) ||
                                               c.CUSTOMERNAME.ToUpper().Contains(SearchText.ToUpper()) ||
                                               c.DOCODE.ToUpper().Contains(SearchText.ToUpper()) ||
                                               c.EXPLAIN.ToUpper().Contains(SearchText.ToUpper()) ||
                                               c.LINEEXP.ToUpper().Contains(SearchText.ToUpper()) ||
                                               c.CUSTOMERNAME.Contains(SearchText) ||
                                               c.DOCODE.Contains(SearchText) ||
                                               c.LINEEXP.Contains(SearchText) ||
                                               c.EXPLAIN.Contains(SearchText)).ToList();
            }

            if (_allList != null)
            {
                // ToList binds a new list rather than the _dailyList object itself.
                _allList = _allList.ToList();

                lstDailySummary.BindingContext = _allList;
            }

            else
            {
                lstDailySummary.BindingContext = _allList;
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            getList(e.NewTextValue);
        }

        private void lstDailySummary_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection means a tapped row stays unhighlighted.
            lstDailySummary.SelectedItem = null;
        }
    }
}

/*
 * Shows a searchable list of daily summary entries, keeping only those whose IOCODE is 2. The
 * constructor stores that subset once. Each search-bar change reruns the filter over the stored
 * subset, not over the previous result, and binds the outcome to the list view's BindingContext.
 */
using PriroVik.EntityMain.Report.DailySummary;
using PriroVik.CustomControls;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.DailySummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyExport :mContentPage
    {
        /// <summary>
        /// Stays null when the constructor receives a null or empty list.
        /// </summary>
        List<eDailySummary> _dailyList;
        public DailyExport(List<eDailySummary> list)
        {
            InitializeComponent();
            Title = MobileLanguages.Language.Report.lngReport.Output;

            if (list != null)
            {
                if (list.Count > 0)
                    _dailyList = list.Where(f => f.IOCODE == 2).ToList();
            }

            // Binds the whole subset before any search text exists.
            getList();
        }


        private void getList(string SearchText = "")
        {

            List<eDailySummary> lstDailySummarys = _dailyList;

            // Blank or whitespace text skips filtering, so clearing the search bar restores the
            // whole subset.
            if (!string.IsNullOrWhiteSpace(SearchText) && lstDailySummarys != null)
            {
                // A row matches when the text appears in CUSTOMERNAME, DOCODE, EXPLAIN or LINEEXP,
                // compared lower-cased, upper-cased or as typed; e.g. "abc" matches "xABCy".
                lstDailySummarys = lstDailySummarys.Where(c => c.CUSTOMERNAME.ToLower().Contains(SearchText.ToLower()) ||
                c.DOCODE.ToLower().Contains(SearchText.ToLower()) ||
                c.EXPLAIN.ToLower().Contains(SearchText.ToLower()) ||
                c.LINEEXP.ToLower().Contains(SearchText.ToLower()) ||
                c.CUSTOMERNAME.ToUpper().Contains(SearchText.ToUpper()) ||
                c.DOCODE.ToUpper().Contains(SearchText.ToUpper()) ||
                c.EXPLAIN.ToUpper().Contains(SearchText.ToUpper()) ||
                c.LINEEXP.ToUpper().Contains(SearchText.ToUpper()) ||
                c.EXPLAIN.Contains(SearchText) ||
                c.CUSTOMERNAME.Contains(SearchText) ||
                c.DOCODE.Contains(SearchText) ||
                c.LINEEXP.Contains(SearchText)
                ).ToList();

            }

            if (lstDailySummarys != null)
            {
                var list = lstDailySummarys.ToList();
                lstDailySummary.BindingContext = list;
            }
            else
            {
                // Reached only when the subset is null, so the list gets a null binding context.
                lstDailySummary.BindingContext = lstDailySummarys;
            }

        }
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            getList(e.NewTextValue);
        }

        private void lstDailySummary_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clears the selection at once, so no row stays highlighted.
            lstDailySummary.SelectedItem = null;
        }
    }

}

/*
 * Shows a Xamarin.Forms page listing check and bond summary rows, where tapping a row with a
 * positive Amonut opens a "CheckDetail" report and the search bar filters rows by ShortName or
 * Name. The full _CardList is never changed; each search is rebuilt from it. Selection rewrites
 * fields on the shared _Parameters object before passing it to ReportPage.
 */
using PriroVik.Helper;
using PriroVik.Model.Report;
using PriroVik.Model.Report.Customer.CheckBond;
using PriroVik.Model.Report.Manager;
using PriroVik.EntityMain.Report;
using MobileLanguages.Language.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.Manager
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class mCheckSummary : CustomControls.mContentPage
	{
        /// <summary>
        /// Unfiltered source for every search, so clearing the search text brings back all rows.
        /// </summary>
        IList<eManagerCheckBondSummary> _CardList;
        /// <summary>
        /// The same instance is reused for every selection, so it keeps the values from the last
        /// tapped row.
        /// </summary>
        eReportParameter _Parameters;

        public mCheckSummary(IList<eManagerCheckBondSummary> CardList, eReportParameter Parameters)
		{
            this._CardList = CardList;
            this._Parameters = Parameters;
			InitializeComponent ();

            Title = MobileLanguages.Language.Main.lngMain.CheckList;

            lstCheckSummaryList.ItemsSource = _CardList;
            sData.hideIndicator(indicator);
		}

        private async void lstCheckSummaryList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises ItemSelected again; this check makes that second
            // call do nothing.
            if (lstCheckSummaryList.SelectedItem != null)
            {
                eManagerCheckBondSummary item = lstCheckSummaryList.SelectedItem as eManagerCheckBondSummary;
                if (item != null)
                {
                    // Rows with Amonut zero or below open nothing and only have their selection
                    // cleared.
                    if (item.Amonut > 0)
                    {
                       _Parameters.ReportName = "CheckDetail";
                       _Parameters.FicheRefNo = item.Module;
                       _Parameters.CollectionRefNo = item.Status;
                        // The indicator is shown while the report page is pushed and hidden once
                        // PushAsync completes.
                        sData.showIndicator(indicator);
                        await Navigation.PushAsync(new ReportPage(_Parameters, new eCCheckBondLines()));
                        sData.hideIndicator(indicator);
                        lstCheckSummaryList.SelectedItem = null;
                   }
                    lstCheckSummaryList.SelectedItem = null;
                }
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            IList<eManagerCheckBondSummary> ListItemsSource = _CardList;
            var SearchText = e.NewTextValue;
            // Empty or whitespace-only text leaves the full list in place.
            if (!String.IsNullOrWhiteSpace(SearchText))
            {
                // A row matches if ShortName or Name contains the text in lower case, upper case
                // or as typed, so "ab" matches "CAB".
                ListItemsSource = _CardList.Where(c => c.ShortName.ToLower().Contains(SearchText.ToLower()) ||
                c.Name.ToLower().Contains(SearchText.ToLower()) ||
                c.ShortName.ToUpper().Contains(SearchText.ToUpper()) ||
                c.Name.ToUpper().Contains(SearchText.ToUpper()) ||
                c.ShortName.Contains(SearchText) || c.Name.Contains(SearchText)
                ).ToList();
            }

            if (ListItemsSource != null)
            {
                // Binds a new list instance instead of the current filtered one.
                List<eManagerCheckBondSummary> newItemsSource = ListItemsSource.ToList();
                lstCheckSummaryList.ItemsSource = newItemsSource;
            }
            else
            {
                lstCheckSummaryList.ItemsSource = ListItemsSource;
            }
        }
    }
}

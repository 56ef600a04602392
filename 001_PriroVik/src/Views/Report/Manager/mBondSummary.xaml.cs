/*
 * Shows bond summary rows in a list, filters them as the search text changes and opens a detail
 * report for a tapped row. Tapping a row with a positive amount writes that row's keys into the
 * shared report parameters and pushes a ReportPage, showing the busy indicator while navigation
 * runs.
 */
using PriroVik.Helper;
using PriroVik.Model.Report.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PriroVik.EntityMain.Report;

namespace PriroVik.Views.Report.Manager
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class mBondSummary : CustomControls.mContentPage
    {
        /// <summary>
        /// This is the unfiltered list from the caller; search always filters from it, so clearing
        /// the text shows every row again.
        /// </summary>
        IList<eManagerCheckBondSummary> _CardList;
        /// <summary>
        /// The caller's parameter object is shared; each detail request overwrites its fields, so
        /// they keep the last chosen row.
        /// </summary>
        eReportParameter _Parameters;

        public mBondSummary (IList<eManagerCheckBondSummary> CardList, eReportParameter Parameters)
		{
            _CardList = CardList;
            _Parameters = Parameters;

            InitializeComponent ();

            this.Title = MobileLanguages.Language.Main.lngMain.BondList;

            lstBondSummaryList.ItemsSource = _CardList;

            sData.hideIndicator(indicator);
        }

        private async void lstBondSummaryList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstBondSummaryList.SelectedItem != null)
            {
                if(lstBondSummaryList.SelectedItem is eManagerCheckBondSummary _eBondSummary)
                {
                    // Rows with a zero or negative amount open nothing, but they are still
                    // deselected below.
                    if(_eBondSummary.Amonut>0)
                    {
                        _Parameters.ReportName = "BondDetail";
                        // The row's Module and Status are passed on as FicheRefNo and
                        // CollectionRefNo to select the detail report's data.
                        _Parameters.FicheRefNo = _eBondSummary.Module;
                        _Parameters.CollectionRefNo = _eBondSummary.Status;

                        sData.showIndicator(indicator);
                        await Navigation.PushAsync(new ReportPage(_Parameters, new Model.Report.Customer.CheckBond.eCCheckBondLines()));
                        sData.hideIndicator(indicator);

                        // Clearing the selection lets the same row be tapped again; the
                        // ItemSelected event raised by this clearing is ignored by the null check
                        // above.
                        lstBondSummaryList.SelectedItem = null;            
                    }

                    lstBondSummaryList.SelectedItem = null;
                }
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            IList<eManagerCheckBondSummary> BondList = _CardList;

            string SearchText = e.NewTextValue;

            // Matching is case-insensitive through the lowered copies, so a search for "ab"
            // matches the Name "XaBy".
            if (!string.IsNullOrWhiteSpace(SearchText))
                BondList = BondList.Where(c => c.ShortName.ToLower().Contains(SearchText.ToLower()) ||
                                                c.Name.ToLower().Contains(SearchText.ToLower()) ||
                                                c.ShortName.ToUpper().Contains(SearchText.ToUpper()) ||
                                                c.Name.ToUpper().Contains(SearchText.ToUpper()) ||
                                                c.ShortName.Contains(SearchText) ||
                                                c.Name.Contains(SearchText)).ToList();

            if (BondList != null)
            {
                var datasource = BondList.ToList();
                lstBondSummaryList.ItemsSource = datasource;
            }
            else
                lstBondSummaryList.ItemsSource = BondList;
        }
    }
}

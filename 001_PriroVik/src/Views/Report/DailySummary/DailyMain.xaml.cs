/*
 * Builds the parameter page for the daily summary report: the constructor fills a date picker and
 * branch and warehouse pickers from the local database, then preselects the active user's branch
 * and warehouse. _BranchList and _WarehouseList hold entities in the same order as the picker item
 * names, so picker indexes and names are mapped back to entities through them. When the
 * branch-warehouse relation setting is on, choosing a branch reloads the warehouses for that
 * branch. The report button checks the server connection, resolves both selections, requests the
 * summary rows and opens pageDaily with them.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.Reports;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Report.DailySummary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report.DailySummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailyMain : mContentPage
    {

        List<eBranch> _BranchList;
        List<eWareHouse> _WarehouseList;
        List<eDailySummary> _dailyList;
        public DailyMain()
        {
            InitializeComponent();
            this.Title = MobileLanguages.Language.Report.lngReport.Parameters;
            // The date is set twice; the type 0 call further down runs last, so its begin date is
            // what the picker ends up showing.
            GetBeginnerDate(1);
            GetBranchList();
            // Selecting the branch raises PickerBranch_SelectedIndexChanged, which, with the
            // relation on, reloads warehouses with factory 0; the reload below must come after it
            // to apply the user's real factory number.
            PickerBranch.SelectedItem = sData.ActiveUser.UserDetail.Branch.NAME;
            // A user with no factory falls back to factory number 0.
            int FactoryNumber = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR;
            GetWarehouseList(sData.ActiveUser.UserDetail.Branch.NR, FactoryNumber);
            PickerWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
            GetBeginnerDate(0);
            sData.hideIndicator(indicator);
            if (sData.ActiveUser.GeneralSettings.BranchWarehouseRelation == false)
            {
                // With the relation off, the warehouses are reloaded without branch or factory
                // filters and the user's warehouse is selected again.
                GetWarehouseList(null, null);
                PickerWarehouse.SelectedItem = sData.ActiveUser.UserDetail.Warehouse.NAME;
            }
        }

        private void GetBeginnerDate(int Type)
        {
            string BegnDate = ""; string EndDate = "";
            // Only the begin date is used; the end date is discarded.
            sData.GetDateStringForReport(Type, out BegnDate, out EndDate);
            dtReportDate.Date = sData.DateTimeFromScreen(BegnDate);
        }

        private void GetBranchList()
        {
            using (GeneralLocalDB dbObject = new GeneralLocalDB())
            {
                _BranchList = dbObject.GetBranchList();
                if (_BranchList != null)
                {
                    // Names are added in list order, so a picker index points at the same entry in
                    // _BranchList; the picker is not cleared first, and this method is called only
                    // from the constructor.
                    foreach (eBranch item in _BranchList)
                    {
                        PickerBranch.Items.Add(item.NAME);
                    }
                }
            }
        }

        private void GetWarehouseList(int? BranchNumber, int? FactoryNumber)
        {
            using (GeneralLocalDB dbObject = new GeneralLocalDB())
            {
                int? iBranch = null;
                int? iFactoryNumber = null;
                // The branch and factory filters apply only when the relation setting is on;
                // otherwise both stay null whatever the caller passes.
                if (sData.ActiveUser.GeneralSettings.BranchWarehouseRelation)
                {
                    iBranch = BranchNumber;
                    iFactoryNumber = FactoryNumber;
                }
                _WarehouseList = dbObject.GetWareHouseList(iBranch, iFactoryNumber);
                // Clearing first keeps repeated reloads from stacking names and keeps picker
                // indexes aligned with the new _WarehouseList.
                PickerWarehouse.Items.Clear();
                if (_WarehouseList != null)
                {
                    foreach (eWareHouse item in _WarehouseList)
                    {
                        PickerWarehouse.Items.Add(item.NAME);
                    }
                }
            }
        }

        private void PickerBranch_Focused(object sender, FocusEventArgs e)
        {
            // Without warehouse authorization the picker drops focus as soon as it gets it, so the
            // preselected branch stays.
            if (sData.ActiveUser.AuthorizationDetail.AuthWarehouse == false)
            {
                PickerBranch.Unfocus();
            }
        }

        private void PickerBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sData.ActiveUser.GeneralSettings.BranchWarehouseRelation && PickerBranch.SelectedIndex != -1)
            {
                eBranch selectedbranch = _BranchList == null ? null : _BranchList[PickerBranch.SelectedIndex];
                if (selectedbranch != null)
                {
                    // Factory 0 is passed here, and the warehouse selection is cleared so that a
                    // warehouse from the previous branch cannot stay selected.
                    GetWarehouseList(selectedbranch.NR, 0);
                    PickerWarehouse.SelectedItem = null;
                }
            }
        }

        private void PickerWarehouse_Focused(object sender, FocusEventArgs e)
        {
            // The same authorization check keeps the preselected warehouse in place.
            if (sData.ActiveUser.AuthorizationDetail.AuthWarehouse == false)
            {
                PickerWarehouse.Unfocus();
            }
        }

        private void PickerWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PickerWarehouse.SelectedIndex != -1)
            {
                eWareHouse selectedwarehouse = _WarehouseList == null ? null : _WarehouseList[PickerWarehouse.SelectedIndex];
                if (selectedwarehouse != null)
                {
                    PickerWarehouse.SelectedItem = selectedwarehouse.NAME;
                }
            }
        }

        private async void btnReport_Clicked(object sender, EventArgs e)
        {
            using (wReports wReport = new wReports())
            {
                sData.showIndicator(indicator);
                if ((await sData.isServerConnected()) == false)
                {
                    sData.hideIndicator(indicator);
                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    return;
                }
                // Selections are matched back to entities by name; if names repeat, FirstOrDefault
                // takes the first entry.
                string PickerText = PickerBranch.SelectedItem == null ? "" : PickerBranch.SelectedItem.ToString();
                eBranch Branch = _BranchList == null ? null : _BranchList.FirstOrDefault(f => f.NAME == PickerText);
                if (Branch == null)
                {
                    sData.hideIndicator(indicator);
                    // A missing branch or a missing warehouse shows the same message, and the
                    // indicator is hidden before each early return.
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.BranchAndWarehouseCannotBeEmpty);
                    return;
                }

                string PickerWarehouseText = PickerWarehouse.SelectedItem == null ? "" : PickerWarehouse.SelectedItem.ToString();
                eWareHouse Warehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(f => f.NAME == PickerWarehouseText);
                if (Warehouse == null)
                {
                    sData.hideIndicator(indicator);
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.BranchAndWarehouseCannotBeEmpty);
                    return;
                }

                eDailySummarySP spObject = new eDailySummarySP();
                spObject.BranchNr = Branch.NR;
                spObject.WarehouseNr = Warehouse.NR;
                // .Date drops the time of day, so the request carries midnight of the chosen day.
                spObject.Date = dtReportDate.Date.Date;
                _dailyList = await wReport.DailySummary(spObject);
                // Only a null result counts as no records; any other list, even an empty one,
                // opens the report page.
                if (_dailyList == null)
                {
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.RecordNotFound);
                    sData.hideIndicator(indicator);
                    return;
                }
                // The indicator is hidden only after navigation, and wReport is disposed when the
                // using block ends after that.
                await Navigation.PushAsync(new pageDaily(_dailyList));
                sData.hideIndicator(indicator);
            }
        }
    }
}

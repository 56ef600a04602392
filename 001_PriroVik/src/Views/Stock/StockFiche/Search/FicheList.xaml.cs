/*
 * Shows a searchable list of stock fiches for the active user, filtered by a fiche-type segment
 * and a begin/end date range. The list comes from the local SQLite store or from the web service,
 * chosen by _Parameters.Status. Filter changes, pull-to-refresh and most action outcomes all lead
 * into GetFicheList, which rewrites the shared _Parameters, reloads _TempFicheList and passes it
 * to TextChanged; TextChanged applies the search text and updates the count and total label.
 * Tapping a row opens an action sheet to review its lines in a popup, delete it from the local
 * store, or open a print page. Cells set their own visibility as they appear, and the PageLoaded
 * flag keeps loads from running until the constructor has set up both segment controls.
 */
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Worker.Fiche;
using PriroVik.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Stock.StockFiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FicheList : mContentPage
    {
        /// <summary>
        /// Filter object reused for every query. GetFicheList overwrites its type code, dates and
        /// user IDs, and item selection overwrites LogoRecRefNo and RefNo before fetching one
        /// fiche. Status is never set here and picks the data source: 2 reads the local DB, 3 calls
        /// the service.
        /// </summary>
        eTempFicheParameters _Parameters;
        /// <summary>
        /// Last loaded rows, unfiltered. TextChanged filters from this list, so clearing the search
        /// restores all rows without a reload. Its DATE values hold screen-format strings after
        /// loading.
        /// </summary>
        List<eTempStockFiche> _TempFicheList;
        PriroVik.EntityMain.User.eAuthorization _Auth;
        PriroVik.EntityMain.User.eGeneralSettings _General;
        /// <summary>
        /// Localized labels cached once, so the entries of typeList can be matched back to them in
        /// GetFicheList to pick the TRCODE.
        /// </summary>
        string WarehouseFiche = "", CountFiche = "", FastProductionFiche = "", ConsumableFiche = "", ProductionFiche = "";
        /// <summary>
        /// Fiche types the user may see, in segment order; its index matches
        /// SegFicheTypeControl.SelectedIndex.
        /// </summary>
        List<string> typeList = new List<string>();
        /// <summary>
        /// Stays false until the constructor finishes, so selection events raised while the
        /// controls are being set up do not start a load.
        /// </summary>
        bool PageLoaded;
        public FicheList(eTempFicheParameters Parameters)
        {
            // Needs an active user with authorization and general settings in sData; both are read
            // before InitializeComponent.
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;
            WarehouseFiche = MobileLanguages.Language.Stock.lngStock.WarehouseFiche;
            CountFiche = MobileLanguages.Language.Stock.lngStock.CountFiche;
            FastProductionFiche = MobileLanguages.Language.Stock.lngStock.FastProduction;
            ConsumableFiche = MobileLanguages.Language.Stock.lngStock.ConsumablesFiche;
            ProductionFiche = MobileLanguages.Language.Stock.lngStock.Production;
            _Parameters = Parameters;
            InitializeComponent();
            Title = MobileLanguages.Language.Main.lngMain.MenuList;
            var typeContrl = Helper.sData.DatePeriods().ToList();
            SegDateControl.ItemsSource = typeContrl;
            SegDateControl.VisibleSegmentsCount = typeContrl.Count();
            // Moving the index to 1 and back to 0 makes the change to 0 raise SelectionChanged,
            // which fills both date pickers for the first period. GetFicheList returns at once
            // there because PageLoaded is still false.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;
            if (_Auth.WarehouseFicheModule) { typeList.Add(WarehouseFiche); }
            if (_Auth.CountFicheModule) { typeList.Add(CountFiche); }
            // At most one production-type label is added, chosen by StockFicheType; any other
            // value adds none even when the module is on.
            if (_Auth.FastProductionModule)
            {
                if (_Auth.StockFicheType == 13) { typeList.Add(ProductionFiche); }
                else if (_Auth.StockFicheType == 200) { typeList.Add(FastProductionFiche); }
                else if (_Auth.StockFicheType == 12) { typeList.Add(ConsumableFiche); }
            }
            SegFicheTypeControl.ItemsSource = typeList;
            SegFicheTypeControl.VisibleSegmentsCount = typeList.Count;
            // With no permitted types the segment stays unselected and GetFicheList queries with
            // TRCODE -1.
            if (typeList.Count > 0)
            {
                SegFicheTypeControl.SelectedIndex = 0;
            }
            // Set just before the first load, so this call is the one that actually runs the
            // query.
            PageLoaded = true;
            GetFicheList();
            // For a service load this runs once GetFicheList reaches its await, before the rows
            // arrive.
            sData.hideIndicator(indicator);
        }
        private void SegFicheTypeControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            GetFicheList();
        }

        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string dateBegin = "", dateEnd = "";
            // Maps the chosen period index to begin and end date strings through sData, then
            // copies them into the pickers before reloading.
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out dateBegin, out dateEnd);
            dtBeginDate.Date = sData.DateTimeFromScreen(dateBegin);
            dtEndDate.Date = sData.DateTimeFromScreen(dateEnd);
            GetFicheList();
        }
        /// <summary>
        /// With Status 3 the cached service rows are rebound instead of calling the service again;
        /// any other Status reloads, which also rebinds.
        /// </summary>
        protected override void OnAppearing()
        {
            if (_TempFicheList != null && _TempFicheList.Count > 0)
            {
                // A copy is bound, so the binding receives a new list instance.
                var list = _TempFicheList.ToList();
                lstFicheList.BindingContext = list;
            }
            if (_Parameters.Status != 3) GetFicheList();
            sData.hideIndicator(indicator);
            base.OnAppearing();
        }

        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetFicheList();
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetFicheList();
        }

        /// <summary>
        /// Builds the query from the current controls and user, loads the rows into _TempFicheList,
        /// converts their dates for display and updates the list and the count/total label. It is
        /// async void, so callers go on before a service load completes and any exception is not
        /// returned to them.
        /// </summary>
        private async void GetFicheList()
        {
            if (PageLoaded)
            {
                using (wStockFicheManager fService = new wStockFicheManager())
                using (StockFicheLocalDB fLocal = new StockFicheLocalDB())
                {
                    sData.showIndicator(indicator);
                    // Reset first, so the query runs with -1 when no type is permitted or the
                    // label is not matched.
                    _Parameters.TRCODE = -1;
                    if (typeList.Count > 0)
                    {
                        var selectIndex = SegFicheTypeControl.SelectedIndex;
                        var selectFicheType = typeList[selectIndex];
                        // The selected label is matched by value against the cached labels; 13,
                        // 200 and 12 are the same values the constructor tested on StockFicheType.
                        if (selectFicheType == WarehouseFiche) { _Parameters.TRCODE = 25; }
                        else if (selectFicheType == CountFiche) { _Parameters.TRCODE = 50; }
                        else if (selectFicheType == FastProductionFiche) { _Parameters.TRCODE = 200; }
                        else if (selectFicheType == ProductionFiche) { _Parameters.TRCODE = 13; }
                        else if (selectFicheType == ConsumableFiche) { _Parameters.TRCODE = 12; }
                        else { _Parameters.TRCODE = -1; }
                    }
                    // Each picker date is formatted with the screen format and then converted to
                    // the database string form, so the time part is dropped.
                    _Parameters.BeginDate = sData.DateStringForDatabase(dtBeginDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                    _Parameters.EndDate = sData.DateStringForDatabase(dtEndDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.BranchID = sData.ActiveUser.UserDetail.Branch.NR;
                    // A user without a factory queries with FactoryNR 0.
                    _Parameters.FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR;
                    // Any Status other than 2 or 3 loads nothing and keeps the previous
                    // _TempFicheList.
                    if (_Parameters.Status == 2) { _TempFicheList = fLocal.GetStockFicheList(_Parameters); }
                    else if (_Parameters.Status == 3) { _TempFicheList = await fService.FicheList(_Parameters); }
                    lstFicheList.BindingContext = _TempFicheList;
                    if (_TempFicheList != null)
                    {
                        for (int i = 0; i < _TempFicheList.Count; i++)
                        {
                            // Dates are rewritten in place into screen form; the selection handler
                            // converts a row's DATE back before fetching it.
                            _TempFicheList[i].DATE = sData.DateStringFromDatabase(_TempFicheList[i].DATE);
                        }
                        int Count = _TempFicheList.Count;
                        // Example: rows with NET_TOTAL 10, 20.5 and 5 give a count of 3 and a
                        // total of 35.5, formatted with the decimals from sData.TotalDecimal().
                        double Amount = _TempFicheList.Sum(g => g.NET_TOTAL);
                        lblItemCount.Text = Count.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  " + MobileLanguages.Language.Common.lngCommon.Total + " : " + Helper.sData.convertStringFromDouble(sData.TotalDecimal(), Amount);
                    }
                    else
                    {
                        lblItemCount.Text = "0 " + MobileLanguages.Language.Common.lngCommon.Piece + " - " + MobileLanguages.Language.Common.lngCommon.Total + " : 0";
                    }
                    // Reapplies any search text to the fresh rows, rebinding the filtered list
                    // over the one just bound.
                    TextChanged();
                    sData.hideIndicator(indicator);
                }

            }
        }

        /// <summary>
        /// Runs on every selection change. The SelectedItem reset at the end raises it again with
        /// no item, and the null check ignores that call.
        /// </summary>
        private async void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstFicheList.SelectedItem != null)
            {
                STOCKFICHE completedFiche = null;
                eTempStockFiche Fiche = null;
                string Review = MobileLanguages.Language.Common.lngCommon.Review;
                string Delete = MobileLanguages.Language.Common.lngCommon.Delete;
                string Print = MobileLanguages.Language.Common.lngCommon.Print;

                string action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, Review, Delete, Print);
                // Cancel only reloads. Review and Print share the same fetch steps, while Delete
                // only touches the local store.
                if (action != MobileLanguages.Language.Common.lngCommon.Cancel)
                {
                    sData.showIndicator(indicator);
                    Fiche = lstFicheList.SelectedItem as eTempStockFiche;
                    if (Fiche != null)
                    {
                        // The row's screen date is turned back into database form in place before
                        // the fiche is used.
                        Fiche.DATE = sData.DateStringForDatabase(Fiche.DATE);
                        if (action == Review)
                        {
                            using (wStockFicheManager fService = new wStockFicheManager())
                            using (StockFicheLocalDB fLocal = new StockFicheLocalDB())
                            {
                                _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                                _Parameters.RefNo = Fiche.ID;
                                // Status 2 fetches by local ID alone; otherwise the service gets
                                // the whole _Parameters with LogoRecRefNo and RefNo set.
                                if (_Parameters.Status == 2) { completedFiche = fLocal.GetStockFICHE(_Parameters.RefNo); }
                                else { completedFiche = await fService.GetStockFiche(_Parameters); }
                                if (completedFiche != null)
                                {
                                    // A fiche without lines opens no popup: a message is shown and
                                    // the list is reloaded.
                                    if (completedFiche.StockLine != null)
                                    {
                                        sData.hideIndicator(indicator);
                                        await System.Threading.Tasks.Task.Delay(50);
                                        await Navigation.PushPopupAsync(new popFicheDetail(completedFiche.StockLine), true);
                                    }
                                    else
                                    {
                                        sData.hideIndicator(indicator);
                                        await System.Threading.Tasks.Task.Delay(50);
                                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                                        GetFicheList();
                                    }
                                }
                                else
                                {
                                    sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                                    sData.hideIndicator(indicator);
                                    GetFicheList();
                                    // Returns early, so the SelectedItem reset below is not
                                    // reached on this path; the reload rebinds the list.
                                    return;
                                }
                                lstFicheList.SelectedItem = null;
                            }
                        }
                        else if (action == Delete)
                        {
                            // STATUS 3 rows cannot be deleted: iOS shows a modal alert, other
                            // platforms a short message, and the list is reloaded.
                            if (Fiche.STATUS == 3)
                            {
                                GetFicheList();
                                if (Device.RuntimePlatform == Device.iOS)
                                {
                                    sData.hideIndicator(indicator);
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.TransferredDocumentDeleteError, MobileLanguages.Language.Common.lngCommon.OK);
                                }
                                else
                                {
                                    sData.hideIndicator(indicator);
                                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.TransferredDocumentDeleteError);
                                }
                                return;
                            }
                            sData.hideIndicator(indicator);
                            // Deletion runs only after the user confirms; declining reloads the
                            // list.
                            if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                            {
                                using (StockFicheLocalDB fLocal = new StockFicheLocalDB())
                                {
                                    eOperationResult<eTempStockFiche> Result;
                                    // Deletion always goes to the local store, whatever the
                                    // Status, and reports through Result; on success
                                    // sData.ActiveFiche is cleared as well.
                                    fLocal.DeleteFiche(Fiche, out Result);
                                    if (Result.IsSucceeded)
                                    {
                                        sData.ActiveFiche = null;
                                        if (Device.RuntimePlatform == Device.iOS)
                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                        else
                                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                        GetFicheList();
                                    }
                                    else
                                    {
                                        if (Device.RuntimePlatform == Device.iOS)
                                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, Result.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                        else
                                            sData.ShortMessage(Result.Message);
                                    }
                                }
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                GetFicheList();
                            }
                        }
                        else
                        {
                            // Print: fetches the full fiche the same way as Review, but pushes
                            // PrintStockFiche as a page instead of a popup.
                            using (wStockFicheManager fService = new wStockFicheManager())
                            using (StockFicheLocalDB fLocal = new StockFicheLocalDB())
                            {
                                _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                                _Parameters.RefNo = Fiche.ID;
                                if (_Parameters.Status == 2) { completedFiche = fLocal.GetStockFICHE(_Parameters.RefNo); }
                                else { completedFiche = await fService.GetStockFiche(_Parameters); }
                                if (completedFiche != null)
                                {
                                    if (completedFiche.StockLine != null)
                                    {
                                        sData.hideIndicator(indicator);
                                        await System.Threading.Tasks.Task.Delay(50);
                                        await Navigation.PushAsync(new PrintStockFiche(completedFiche), true);

                                    }
                                    else
                                    {
                                        sData.hideIndicator(indicator);
                                        await System.Threading.Tasks.Task.Delay(50);
                                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                                        GetFicheList();
                                    }
                                    sData.hideIndicator(indicator);
                                    lstFicheList.SelectedItem = null;
                                }
                                else
                                {
                                    sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                                    sData.hideIndicator(indicator);
                                    GetFicheList();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the selected item is not an eTempStockFiche.
                        sData.hideIndicator(indicator);
                        GetFicheList();
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                    }
                }
                else
                {
                    sData.hideIndicator(indicator);
                    GetFicheList();
                }
                lstFicheList.SelectedItem = null;
                sData.hideIndicator(indicator);
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged();
        }

        /// <summary>
        /// Filters _TempFicheList by the search text and rebinds it with a matching count and
        /// total; a blank search binds the unfiltered list itself. A row matches when the text
        /// occurs in MAIN_WAREHOUSE_CODE, TARGET_WAREHOUSE_CODE, DOCUMENT_NUMBER or LOGO_REC_REFNO,
        /// compared in lower, upper and original case. For example, "ab" matches code "WAB01"
        /// through the upper-case test. Null target codes and document numbers compare as empty.
        /// </summary>
        private void TextChanged()
        {
            var list = _TempFicheList;
            if (_TempFicheList != null && _TempFicheList.Count > 0 && !string.IsNullOrWhiteSpace(txtSearchBar.Text))
            {
                string SearchText = txtSearchBar.Text;
                list = _TempFicheList.Where(c =>
               c.MAIN_WAREHOUSE_CODE.ToLower().Contains(SearchText.ToLower()) ||
               (c.TARGET_WAREHOUSE_CODE ?? "").ToLower().Contains(SearchText.ToLower()) ||
               (c.DOCUMENT_NUMBER ?? "").ToLower().Contains(SearchText.ToLower())
               ||
               c.LOGO_REC_REFNO.ToString().Contains(SearchText.ToLower()) ||
               c.MAIN_WAREHOUSE_CODE.ToUpper().Contains(SearchText.ToUpper()) ||
               (c.TARGET_WAREHOUSE_CODE ?? "").ToUpper().Contains(SearchText.ToUpper()) ||
               (c.DOCUMENT_NUMBER ?? "").ToUpper().Contains(SearchText.ToUpper())
               ||
               c.LOGO_REC_REFNO.ToString().Contains(SearchText.ToUpper()) ||
               c.MAIN_WAREHOUSE_CODE.Contains(SearchText) ||
               (c.DOCUMENT_NUMBER ?? "").Contains(SearchText)
               ||
               c.LOGO_REC_REFNO.ToString().Contains(SearchText) ||
               (c.TARGET_WAREHOUSE_CODE ?? "").Contains(SearchText)).ToList();
            }
            lstFicheList.BindingContext = list;
            // list is null only when nothing has been loaded yet.
            if (list != null)
            {
                int Count = list.Count;
                double Amount = list.Sum(g => g.NET_TOTAL);
                lblItemCount.Text = Count.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  " + MobileLanguages.Language.Common.lngCommon.Total + " : " + Helper.sData.convertStringFromDouble(sData.TotalDecimal(), Amount);
            }
            else
            {
                lblItemCount.Text = "0 " + MobileLanguages.Language.Common.lngCommon.Piece + " - " + MobileLanguages.Language.Common.lngCommon.Total + " : 0";
            }
        }

        /// <summary>
        /// Centres the type and date bars by padding them by idiom and width. On a tablet 800 wide,
        /// the type bar gets (800-350)/2 = 225 on each side, leaving 350, and the date bar gets
        /// (800-500)/2 = 150, leaving 500. Otherwise padding is a share of the width: a portrait
        /// phone 400 wide gives 60 and 20, and landscape doubles both shares. Other idioms keep
        /// their padding.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double StackPaddingValue = 0;
                double StackDateTipeValue = 0;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        StackPaddingValue = (width - 350) / 2;
                        StackDateTipeValue = (width - 500) / 2;
                        stackFicheType.Padding = new Thickness(StackPaddingValue, 5, StackPaddingValue, 5);
                        stackDateGroup.Padding = new Thickness(StackDateTipeValue, 5, StackDateTipeValue, 5);
                    }
                    else
                    {
                        StackDateTipeValue = width * 5 / 100;
                        StackPaddingValue = width * 15 / 100;
                        stackFicheType.Padding = new Thickness(StackPaddingValue, 5, StackPaddingValue, 5);
                        stackDateGroup.Padding = new Thickness(StackDateTipeValue, 5, StackDateTipeValue, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        StackDateTipeValue = width * 5 / 100;
                        StackPaddingValue = width * 15 / 100;
                        stackFicheType.Padding = new Thickness(StackPaddingValue, 5, StackPaddingValue, 5);
                        stackDateGroup.Padding = new Thickness(StackDateTipeValue, 5, StackDateTipeValue, 5);
                    }
                    else
                    {
                        StackDateTipeValue = width * 10 / 100;
                        StackPaddingValue = width * 30 / 100;
                        stackFicheType.Padding = new Thickness(StackPaddingValue, 5, StackPaddingValue, 5);
                        stackDateGroup.Padding = new Thickness(StackDateTipeValue, 5, StackDateTipeValue, 5);
                    }
                }
                // Sits inside the try, so an exception above skips the base call; all exceptions
                // are swallowed.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets a cell's parts from its row each time the cell appears; parts not found by name are
        /// skipped.
        /// </summary>
        private void viewFicheList_Appearing(object sender, EventArgs e)
        {
            var viewCell = (ViewCell)sender;
            if (viewCell.BindingContext is eTempStockFiche Fiche)
            {
                var stackTransferred = viewCell.FindByName<StackLayout>("stackTransferred");
                if (stackTransferred != null)
                {
                    // Only STATUS 1, 2 and 3 change the transferred panel; other values leave it
                    // as it was.
                    switch (Fiche.STATUS)
                    {
                        case 1: stackTransferred.IsVisible = false; break;
                        case 2: stackTransferred.IsVisible = false; break;
                        case 3: stackTransferred.IsVisible = true; break;
                    }
                }
                var stackDocumentNumber = viewCell.FindByName<StackLayout>("stackDocumentNumber");
                if (stackDocumentNumber != null)
                {
                    var lblDocumentNumber = viewCell.FindByName<Label>("lblDocumentNumber");
                    if (lblDocumentNumber != null)
                    {
                        string DocumentNumber = "";
                        if (!string.IsNullOrWhiteSpace(Fiche.DOCUMENT_NUMBER))
                        {
                            stackDocumentNumber.IsVisible = true;
                            DocumentNumber = MobileLanguages.Language.Common.lngCommon.DocumentNumber + " : " + Fiche.DOCUMENT_NUMBER;
                            // The record reference is appended only when it is positive, and only
                            // when a document number is shown.
                            if (Fiche.LOGO_REC_REFNO > 0) { DocumentNumber = DocumentNumber + "    " + MobileLanguages.Language.Common.lngCommon.RecRefNo + " : " + Fiche.LOGO_REC_REFNO; }
                            lblDocumentNumber.Text = DocumentNumber;
                        }
                        else
                        {
                            lblDocumentNumber.Text = "";
                            stackDocumentNumber.IsVisible = false;
                        }

                    }
                    
                }

                // The error panel is only ever made visible here; an empty TRANSFER_ERROR leaves
                // its visibility untouched.
                if (!string.IsNullOrWhiteSpace(Fiche.TRANSFER_ERROR))
                {
                    var stackTransferError = viewCell.FindByName<StackLayout>("stackTransferError");
                    if (stackTransferError != null)
                    {
                        stackTransferError.IsVisible = true;
                        var lblTransferError = viewCell.FindByName<Label>("lblTransferError");
                        if (lblTransferError != null)
                        {
                            lblTransferError.Text = MobileLanguages.Language.Common.lngCommon.Error + " : " + Fiche.TRANSFER_ERROR;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// GetFicheList is async void, so IsRefreshing is cleared as soon as the load starts, not
        /// when a service load finishes.
        /// </summary>
        private void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            GetFicheList();
            lstFicheList.IsRefreshing = false;
        }
    }
}

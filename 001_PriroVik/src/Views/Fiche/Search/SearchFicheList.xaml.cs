/*
 * This part of SearchFicheList is the parameterized page. The constructor fills the fiche-type
 * segment with the user's authorized purchase and sales type names, sets the title, loads the date
 * periods and then the list. GetFicheList uses _PageSource to choose where rows come from: the
 * server's not-delivered orders, the fiche worker, or the local database. It caches the rows in
 * _TempFicheList, shows a count and net total, and passes the rows through TextChanged, which
 * applies the search filter and rebinds the list. The PageLoaded flag makes GetFicheList do
 * nothing while date pickers are being set in code. OnSizeAllocated pads the header by device
 * idiom and orientation, and viewFicheList_Appearing sets per-row sections.
 */
using System;
using System.Collections.Generic;
using PriroVik.Helper;
using PriroVik.CustomControls;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using PriroVik.EntityMain.Stock;
using PriroVik.Worker.Fiche;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Services.Order;
using PriroVik.EntityMain.Customer;
using MobileLanguages;
using Xamarin.Essentials;
using Newtonsoft.Json;
using PriroVik.SQLiteManager.General;
using System.Text.RegularExpressions;
using PriroVik.EntityMain.User;
using System.Linq;
using PriroVik.SQLiteManager.Fiche;

namespace PriroVik.Views.Fiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchFicheList : mContentPage
    {
        /// <summary>
        /// The parameter object passed to the constructor. GetFicheList writes into this same
        /// object on every load, so the caller's instance is changed too.
        /// </summary>
        eTempFicheParameters _Parameters = null;
        /// <summary>
        /// The last unfiltered rows loaded. TextChanged filters from this list, and it is null
        /// after a failed server call.
        /// </summary>
        List<eTempFiche> _TempFicheList = null;
        int _PageSource = -1;
        /// <summary>
        /// While false, GetFicheList returns at once. This stops the DateSelected handlers from
        /// loading when the pickers are set in code.
        /// </summary>
        bool PageLoaded = false;
        /// <summary>
        /// The active user's authorization settings, read once when the page is built.
        /// </summary>
        eAuthorization _Auth = null;
        public SearchFicheList(eTempFicheParameters Parameters, int PageSource)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _Parameters = Parameters;
            _PageSource = PageSource;
            InitializeComponent();

            using (GeneralLocalDB gLocal = new GeneralLocalDB())
            {
                if (sData.ActiveUser != null)
                {
                    List<string> FicheTypeList = new List<string>();
                    switch (_Parameters.FicheSource)
                    {
                        case ((int)FicheSource.Invoice):
                            {

                                // Type names are looked up by the user's authorized purchase and
                                // sales type codes, with tabs and line breaks removed. A fixed
                                // label is used when a type is not found. The order branch uses
                                // the names as they are.
                                PriroVik.EntityMain.Invoice.eInvoiceType invoicePurchase = gLocal.GetInvoiceType(_Auth.PurchInvoiceType);
                                PriroVik.EntityMain.Invoice.eInvoiceType invoiceSales = gLocal.GetInvoiceType(_Auth.SalesInvoiceType);
                                FicheTypeList.Add(invoicePurchase == null ? "Alışlar" : Regex.Replace(invoicePurchase.NAME, @"\t|\n|\r", ""));
                                FicheTypeList.Add(invoiceSales == null ? "Satışlar" : Regex.Replace(invoiceSales.NAME, @"\t|\n|\r", ""));
                            }
                            break;
                        case ((int)FicheSource.Waybill):
                            {

                                PriroVik.EntityMain.Waybill.eWaybillType waybillPurchase = gLocal.GetWaybillType(_Auth.PurchWaybillType);
                                PriroVik.EntityMain.Waybill.eWaybillType waybillSales = gLocal.GetWaybillType(_Auth.SalesWaybillType);
                                FicheTypeList.Add(waybillPurchase == null ? "Alışlar" : Regex.Replace(waybillPurchase.NAME, @"\t|\n|\r", ""));
                                FicheTypeList.Add(waybillSales == null ? "Satışlar" : Regex.Replace(waybillSales.NAME, @"\t|\n|\r", ""));
                            }
                            break;
                        case ((int)FicheSource.Order):
                            {
                                PriroVik.EntityMain.Order.eOrderType orderPurchase = gLocal.GetOrderType(_Auth.PurchOrderType);
                                PriroVik.EntityMain.Order.eOrderType ordersales = gLocal.GetOrderType(_Auth.SalesOrderType);
                                FicheTypeList.Add(orderPurchase == null ? "Alışlar" : orderPurchase.NAME);
                                FicheTypeList.Add(ordersales == null ? "Satışlar" : ordersales.NAME);
                            }
                            break;
                    }
                    // The purchase entry is first and the sales entry second. Every entry is shown
                    // as a segment, and index 1 is preselected. An unmatched FicheSource leaves
                    // the list empty.
                    SegFicheTypeControl.ItemsSource = FicheTypeList;
                    SegFicheTypeControl.VisibleSegmentsCount = FicheTypeList.Count;
                    SegFicheTypeControl.SelectedIndex = 1;

                    // The title depends on both the page source and the fiche source. If none of
                    // these page sources matches, an order list gets the order-tracking title;
                    // otherwise the title is left unchanged.
                    if (_PageSource == (int)FicheListSources.Waiting)
                    {
                        if (_Parameters.FicheSource == ((int)FicheSource.Invoice)) this.Title = MobileLanguages.Language.Main.lngMain.WaitingInvoiceForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Waybill)) Title = MobileLanguages.Language.Main.lngMain.WaitingDispatchForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Order)) Title = MobileLanguages.Language.Main.lngMain.WaitingOrderForMenu;
                    }
                    else if (_PageSource == (int)FicheListSources.UnTransferred)
                    {
                        if (_Parameters.FicheSource == ((int)FicheSource.Invoice)) Title = MobileLanguages.Language.Main.lngMain.InvoiceUnTransferredForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Waybill)) Title = MobileLanguages.Language.Main.lngMain.DispatchUnTransferredForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Order)) Title = MobileLanguages.Language.Main.lngMain.OrderUnTransferredForMenu;
                    }
                    else if (_PageSource == (int)FicheListSources.Transferred)
                    {
                        if (_Parameters.FicheSource == ((int)FicheSource.Invoice)) Title = MobileLanguages.Language.Main.lngMain.InvoiceTransferredForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Waybill)) Title = MobileLanguages.Language.Main.lngMain.DispatchTransferredForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Order)) Title = MobileLanguages.Language.Main.lngMain.OrderTransferredForMenu;
                    }
                    else if (_PageSource == (int)FicheListSources.CommonFiches)
                    {
                        if (_Parameters.FicheSource == ((int)FicheSource.Invoice)) Title = MobileLanguages.Language.Main.lngMain.CommonInvoiceForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Waybill)) Title = MobileLanguages.Language.Main.lngMain.CommonDispatchForMenu;
                        else if (_Parameters.FicheSource == ((int)FicheSource.Order)) Title = MobileLanguages.Language.Main.lngMain.CommonOrderForMenu;
                    }
                    else if (_Parameters.FicheSource == ((int)FicheSource.Order)) Title = MobileLanguages.Language.Main.lngMain.OrderTrackingForMenu;
                }
            }
            List<string> DatePeriodItems = sData.DatePeriods();
            SegDateControl.ItemsSource = DatePeriodItems;
            SegDateControl.VisibleSegmentsCount = DatePeriodItems.Count;
            // Setting 1 and then 0 makes the final assignment a real change of value, even if the
            // control already held 0.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;

            // Loading is enabled only now, just before the explicit first load.
            PageLoaded = true;

            lblItemCount.IsVisible = _Auth.ShowListTotal;

            GetFicheList();

            // GetFicheList is async void, so this line runs once that call reaches its first
            // await, not when it finishes. GetFicheList hides the indicator again itself when it
            // is done.
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Loading is turned off while the pickers receive the dates for the selected period, so
        /// their DateSelected handlers skip loading. One load runs at the end.
        /// </summary>
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            PageLoaded = false;

            string BeginDate = "";
            string EndDate="";
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out BeginDate, out EndDate);
            dtBeginDate.Date = sData.DateTimeFromScreen(BeginDate);
            dtEndDate.Date = sData.DateTimeFromScreen(EndDate);

            PageLoaded = true;

            GetFicheList();
        }

        private void SegFicheTypeControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            GetFicheList();
        }

        /// <summary>
        /// Binding a copy of the cached rows gives the list a new object even when the cache is
        /// unchanged. This shows the rows without the search filter until a load runs TextChanged
        /// again. Transferred pages keep the cached rows and are not reloaded here.
        /// </summary>
        protected override void OnAppearing()
        {            
            sData.hideIndicator(indicator);

            if(_TempFicheList != null && _TempFicheList.Count > 0)
            {
                List<eTempFiche> source = _TempFicheList.ToList();
                lstFicheList.BindingContext = source;
            }

            if (_PageSource != (int)FicheListSources.Transferred) GetFicheList();

            base.OnAppearing();
        }

        private void dtBeginDate_DateSelected(object sender, Xamarin.Forms.DateChangedEventArgs e)
        {
            GetFicheList();
        }

        private void dtEndDate_DateSelected(object sender, Xamarin.Forms.DateChangedEventArgs e)
        {
            GetFicheList();
        }

        /// <summary>
        /// Callers do not await this method, so calls can overlap, and whichever call assigns
        /// _TempFicheList last decides what is shown. When SetSearchParameters returns false,
        /// nothing is loaded, but the indicator is still hidden.
        /// </summary>
        private async void GetFicheList()
        {
            if (PageLoaded)
            {
                sData.showIndicator(indicator);
                using (wFicheManager fFiche = new wFicheManager())
                using (GeneralLocalDB general = new GeneralLocalDB())
                using (FicheLocalDB fLocal = new FicheLocalDB())
                using (OrderService orderService = new OrderService())
                {
                    if (SetSearchParameters())
                    {
                        // The time part is dropped, and each picker date is formatted in the
                        // screen format before being turned into the database date string.
                        _Parameters.BeginDate = sData.DateStringForDatabase(dtBeginDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                        _Parameters.EndDate = sData.DateStringForDatabase(dtEndDate.Date.Date.ToString(sData.DateStringFormatForScreen()));

                        // A user without a factory sends 0. Branch and warehouse are -1 unless the
                        // user is limited to their own branch.
                        _Parameters.FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR;
                        _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                        _Parameters.OnlyOwnFiches = _Auth.OnlyOwnFiches;
                        _Parameters.OnlyOwnBranch = _Auth.OnlyOwnBranch;
                        _Parameters.BranchID = -1;
                        _Parameters.WarehouseNR = -1;
                        
                        if (_Auth.OnlyOwnBranch)
                        {
                            _Parameters.BranchID = sData.ActiveUser.UserDetail.Branch.NR;
                            _Parameters.WarehouseNR = sData.ActiveUser.UserDetail.Warehouse.NR;
                        }
                        _Parameters.ForReport = false;

                        // CustomerCustomSql is set only when the flag is on; otherwise the value
                        // from an earlier load stays on the shared object.
                        if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                        {
                            _Parameters.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                        }

                        // Transferred order lists under ShowOnlyWaitingOrders, and DispatchStatus
                        // lists, are read from the server as undelivered orders. Other transferred
                        // lists and common lists come from the fiche worker, and the remaining
                        // sources come from the local database.
                        if (_PageSource == (int)FicheListSources.Transferred)
                        {
                            if (((FicheSource)_Parameters.FicheSource == FicheSource.Order))
                            {
                                if (_Auth.ShowOnlyWaitingOrders)
                                {
                                    if (await sData.isServerConnected())
                                    {
                                        _Parameters.Status = (int)DispatchStatus.Undelivered;
                                        if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                                        {
                                            // A TRCODE of 1 selects the purchase-order module for
                                            // the cyph codes; any other value selects sales
                                            // orders.
                                            _Parameters.CyphCodes = general.CyphCode(new PriroVik.EntityMain.User.eCyphCode { ModuleName = _Parameters.TRCODE == 1 ? CyphCodes.PurchOrder : CyphCodes.SalesOrder }, true);
                                        }

                                        eOperationResult<eTempFiche> NotDelivered = await orderService.NotDeliveredOrders(_Parameters);
                                        if (NotDelivered.IsSucceeded)
                                        {
                                            // The returned data is turned back into text and read
                                            // as a list of eTempFiche.
                                            _TempFicheList = JsonConvert.DeserializeObject<List<eTempFiche>>(NotDelivered.ReturnData.ToString());
                                        }
                                        else _TempFicheList = null;
                                    }
                                    else
                                    {
                                        // Without a server connection, the method stops after a
                                        // short message and leaves the previously bound rows on
                                        // screen.
                                        sData.hideIndicator(indicator);
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                        return;
                                    }
                                }
                                else
                                {
                                    _TempFicheList = await fFiche.FicheList(_Parameters);
                                }
                            }
                            else
                            {
                                _TempFicheList = await fFiche.FicheList(_Parameters);
                            }
                        }
                        else if (_PageSource == (int)FicheListSources.CommonFiches)
                        {
                            _TempFicheList = await fFiche.CommonFicheList(_Parameters);
                        }
                        else if (_PageSource == (int)FicheListSources.DispatchStatus)
                        {
                            if (await sData.isServerConnected())
                            {
                                _Parameters.Status = (int)DispatchStatus.Undelivered;
                                if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                                {
                                    _Parameters.CyphCodes = general.CyphCode(new PriroVik.EntityMain.User.eCyphCode { ModuleName = _Parameters.TRCODE == 1 ? CyphCodes.PurchOrder : CyphCodes.SalesOrder }, true);
                                }
                                eOperationResult<eTempFiche> NotDelivered = await orderService.NotDeliveredOrders(_Parameters);
                                if (NotDelivered.IsSucceeded)
                                {
                                    _TempFicheList = JsonConvert.DeserializeObject<List<eTempFiche>>(NotDelivered.ReturnData.ToString());
                                }
                                else _TempFicheList = null;
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }
                        }
                        else _TempFicheList = fLocal.GetFicheList(_Parameters);
                        lstFicheList.BindingContext = _TempFicheList;

                        if (_TempFicheList != null)
                        {
                            for (int i = 0; i < _TempFicheList.Count; i++)
                            {
                                // DATE is converted in place from the database format to the
                                // display format, once per newly loaded list.
                                _TempFicheList[i].DATE = sData.DateStringFromDatabase(_TempFicheList[i].DATE);
                            }
                            int FicheCount = _TempFicheList.Count;
                            double Total = _TempFicheList.Sum(g => g.NET_TOTAL);
                            // For three rows with NET_TOTAL values of 10.5, 20 and 4.25, the label
                            // shows the total word, 3, the piece word, and 34.75 formatted by
                            // convertStringFromDouble with sData.TotalDecimal() decimals.
                            lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + " " + FicheCount.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  " + sData.convertStringFromDouble(sData.TotalDecimal(), Total);
                        }
                        else
                        {
                            lblItemCount.Text = lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + "  0 " + MobileLanguages.Language.Common.lngCommon.Piece
                                + "  -  0";
                        }
                        // Applies the current search text to the new rows, replacing the binding
                        // made above and the label just written.
                        TextChanged();
                    }
                    // A short pause before the busy indicator is hidden.
                    await Task.Delay(50);
                    sData.hideIndicator(indicator);
                }
            }

        }

        private void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            GetFicheList();
            // The spinner is cleared right away, because GetFicheList is not awaited; the busy
            // indicator shows the load instead.
            lstFicheList.IsRefreshing = false;
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged();
        }

        /// <summary>
        /// With blank search text, the whole cached list is bound. Otherwise each text field is
        /// compared in lower case, in upper case and as typed, and the two reference numbers as
        /// text. For example, "ab" matches a customer code of "XAB1".
        /// </summary>
        private void TextChanged()
        {
            List<eTempFiche> liste = _TempFicheList;

            if (_TempFicheList != null && _TempFicheList.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(txtSearchBar.Text))
                {
                    string SearchText = txtSearchBar.Text;
                    liste = _TempFicheList.Where(c =>
                        c.CUSTOMERCODE.ToLower().Contains(SearchText.ToLower())
                        || c.CUSTOMERNAME.ToLower().Contains(SearchText.ToLower())
                        || c.DOCUMENT_NUMBER.ToLower().Contains(SearchText.ToLower())
                        || c.LOGO_REC_REFNO.ToString().Contains(SearchText.ToLower())
                        || c.COMMON_REFNO.ToString().Contains(SearchText.ToLower())
                        || c.SALESMAN_NAME.ToString().Contains(SearchText.ToLower())
                        || c.CUSTOMERCODE.ToUpper().Contains(SearchText.ToUpper())
                        || c.CUSTOMERNAME.ToUpper().Contains(SearchText.ToUpper())
                        || c.DOCUMENT_NUMBER.ToUpper().Contains(SearchText.ToUpper())
                        || c.LOGO_REC_REFNO.ToString().Contains(SearchText.ToUpper())
                        || c.COMMON_REFNO.ToString().Contains(SearchText.ToUpper())
                        || c.SALESMAN_NAME.ToString().Contains(SearchText.ToUpper())
                        || c.CUSTOMERCODE.Contains(SearchText)
                        || c.CUSTOMERNAME.Contains(SearchText)
                        || c.DOCUMENT_NUMBER.Contains(SearchText)
                        || c.LOGO_REC_REFNO.ToString().Contains(SearchText)
                        || c.COMMON_REFNO.ToString().Contains(SearchText)
                        || c.SALESMAN_NAME.ToString().Contains(SearchText)
                        ).ToList();
                }
            }

            // When no filter applies, the cached list itself is bound; a filter produces a new
            // list.
            lstFicheList.BindingContext = liste;

            if (liste != null)
            {
                int FicheCount = liste.Count;
                double Total = liste.Sum(g => g.NET_TOTAL);
                lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + " " + FicheCount.ToString() + " " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  " + sData.convertStringFromDouble(sData.TotalDecimal(), Total);
            }
            else
            {
                lblItemCount.Text = lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + "  0 " + MobileLanguages.Language.Common.lngCommon.Piece
                    + "  -  0";
            }
        }

        /// <summary>
        /// On tablets wider than 500, the fiche-type segment keeps 350 and the date group keeps
        /// 500: at width 800, the paddings are 225 and 150 on each side. Narrower tablets and
        /// portrait phones use 15% and 5% of the width (60 and 20 at 400). Landscape phones use 30%
        /// and 10%. Other idioms are left as they are. Any exception is swallowed, and one raised
        /// before the base call skips that call.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double left = 0; double right = 0;

                if (Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        left = ((width - 350) / 2);
                        right = ((width - 500) / 2);
                        stackFicheType.Padding = new Thickness(left, 5, left, 5);
                        stackDateGroup.Padding = new Thickness(right, 5, right, 5);
                    }
                    else
                    {
                        right = (width * 5 / 100);
                        left = (width * 15 / 100);
                        stackFicheType.Padding = new Thickness(left, 5, left, 5);
                        stackDateGroup.Padding = new Thickness(right, 5, right, 5);
                         
                    }
                }
                else if (Xamarin.Forms.Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        right = (width * 5 / 100);
                        left = (width * 15 / 100);
                        stackFicheType.Padding = new Thickness(left, 5, left, 5);
                        stackDateGroup.Padding = new Thickness(right, 5, right, 5);
                    }
                    else
                    {
                        right = (width * 10 / 100);
                        left = (width * 30 / 100);
                        stackFicheType.Padding = new Thickness(left, 5, left, 5);
                        stackDateGroup.Padding = new Thickness(right, 5, right, 5);
                    }
                }

                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each named element is looked up inside the cell and checked for null, so a template
        /// without one of them is skipped quietly.
        /// </summary>
        private void viewFicheList_Appearing(object sender, EventArgs e)
        {
            ViewCell _Cell = (ViewCell)sender;
            eTempFiche _Fiche = _Cell.BindingContext as eTempFiche;
            if (_Fiche != null)
            {
                StackLayout _stackTransferred = _Cell.FindByName<StackLayout>("stackTransferred");
                if (_stackTransferred != null)
                {
                    // Approved and TransferFailed hide the transferred marker, and TransferSucceed
                    // shows it. Any other status leaves its visibility as it was.
                    switch (_Fiche.STATUS)
                    {
                        case ((int)eFicheTransferStatus.Approved):
                            {
                                _stackTransferred.IsVisible = false;
                                break;
                            }
                        case ((int)eFicheTransferStatus.TransferFailed):
                            {
                                _stackTransferred.IsVisible = false;
                                break;
                            }
                        case ((int)eFicheTransferStatus.TransferSucceed):
                            {
                                _stackTransferred.IsVisible = true;
                                break;
                            }
                    }
                }
                StackLayout _stackDocumentNumber = _Cell.FindByName<StackLayout>("stackDocumentNumber");
                if (_stackDocumentNumber != null)
                {
                    Label _lblDocumentNumber = _Cell.FindByName<Label>("lblDocumentNumber");
                    if (_lblDocumentNumber != null)
                    {
                        string _Information = "";
                        if (!string.IsNullOrWhiteSpace(_Fiche.DOCUMENT_NUMBER))
                        {
                            _stackDocumentNumber.IsVisible = true;
                            _Information = MobileLanguages.Language.Common.lngCommon.DocumentNumber + " : " + _Fiche.DOCUMENT_NUMBER;
                            // The record reference number is added only when it is positive,
                            // giving "DocumentNumber : X    RecRefNo : N".
                            if (_Fiche.LOGO_REC_REFNO > 0) _Information += "    " + MobileLanguages.Language.Common.lngCommon.RecRefNo + " : " + _Fiche.LOGO_REC_REFNO;
                            _lblDocumentNumber.Text = _Information;
                        }
                        else
                        {
                            _lblDocumentNumber.Text = "";
                            _stackDocumentNumber.IsVisible = false;
                        }
                    }
                }

                if (_Fiche.SOURCE == (int)FicheSource.Order)
                {
                    StackLayout _stackOrderStatus = _Cell.FindByName<StackLayout>("stackOrderStatus");
                    if (_stackOrderStatus != null)
                    {
                        Label _lblOrderStatus = _Cell.FindByName<Label>("lblOrderStatus");
                        if (_lblOrderStatus != null)
                        {
                            string _Information = MobileLanguages.Language.Common.lngCommon.Status + " : ";
                            _stackOrderStatus.IsVisible = true;
                            // Proposal shows Suggestion, Approved shows Shipable, and every other
                            // order status shows CannotBeShipped.
                            _Information += (_Fiche.ORDER_STATUS == (int)eOrderStatus.Proposal ? MobileLanguages.Language.Fiche.lngFiche.Suggestion : (_Fiche.ORDER_STATUS == (int)eOrderStatus.Approved ? MobileLanguages.Language.Fiche.lngFiche.Shipable: MobileLanguages.Language.Fiche.lngFiche.CannotBeShipped));
                            _lblOrderStatus.Text = _Information;
                        }
                    }
                }

                // The error section is made visible only when an error text exists; nothing here
                // hides it for rows without an error.
                if (!string.IsNullOrWhiteSpace(_Fiche.TRANSFER_ERROR))
                {
                    StackLayout _stackTransferError = _Cell.FindByName<StackLayout>("stackTransferError");
                    if (_stackTransferError != null)
                    {
                        _stackTransferError.IsVisible = true;
                        Label _lblTransferError = _Cell.FindByName<Label>("lblTransferError");
                        if (_lblTransferError != null)
                        {
                            _lblTransferError.Text = MobileLanguages.Language.Common.lngCommon.Error + " " + _Fiche.TRANSFER_ERROR;
                        }
                    }
                }
            }
        }
    }
}

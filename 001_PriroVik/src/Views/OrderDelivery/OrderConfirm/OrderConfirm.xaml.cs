/*
 * Adds the page's parameterised constructor and the logic for loading fiches and changing their
 * order status. The constructor fills the fiche-type segments from the active user's authorised
 * order types, then the three status segments, then the date periods. The PageLoaded flag keeps
 * handlers fired during that setup from loading anything. GetFicheList builds the shared
 * _Parameters from the selected segments, the dates and the user profile, checks the server,
 * fetches through wFicheManager and binds the result as lstFicheList's BindingContext. Picking a
 * row changes its ORDER_STATUS in memory. The confirm button sends every changed row through
 * ChangeFicheStatus and then reloads.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.User;
using MobileLanguages.Language.Fiche;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery.OrderConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirm : mContentPage
    {
        /// <summary>
        /// Holds the page source passed to the constructor; nothing in these files reads it.
        /// </summary>
        private int _PageSource = -1;
        /// <summary>
        /// Supplied by the caller and changed in place by each load and review. Values set once,
        /// such as CustomerCustomSql, RefNo and LogoRecRefNo, stay for later requests.
        /// </summary>
        eTempFicheParameters _Parameters;
        /// <summary>
        /// The last fetched list. TextChanged filters it, the item handler changes entries in it,
        /// and the confirm button compares its statuses.
        /// </summary>
        List<eTempFiche> _TempFicheList;
        /// <summary>
        /// Stays false until the constructor has filled every segment. Until then GetFicheList does
        /// nothing, so the SelectionChanged events raised during setup cost no requests.
        /// </summary>
        bool PageLoaded;
        /// <summary>
        /// _Parameters is stored before InitializeComponent because the handlers wired there can
        /// reach GetFicheList.
        /// </summary>
        public OrderConfirm(eTempFicheParameters Parameters, int PageSource)
        {
            _Parameters = Parameters;
            _PageSource = PageSource;
            InitializeComponent();
            Title = MobileLanguages.Language.Main.lngMain.OrderConfirmForMenu;
            using (var localDB = new GeneralLocalDB())
            {
                // With no active user, the fiche-type and status segments get no items. Only the
                // date periods are filled.
                if (sData.ActiveUser != null)
                {
                    eAuthorization Authorization = sData.ActiveUser.AuthorizationDetail;
                    List<string> strFicheTypeList = new List<string>();
                    var SalesOrderType = localDB.GetOrderType(Authorization.PurchOrderType);
                    var PurchOrderType = localDB.GetOrderType(Authorization.SalesOrderType);

                    // A fixed fallback text is shown when the local database has no matching order
                    // type.
                    strFicheTypeList.Add((SalesOrderType == null) ? "Alışlar" : SalesOrderType.NAME);
                    strFicheTypeList.Add((PurchOrderType == null) ? "Satışlar" : PurchOrderType.NAME);

                    SegFicheTypeControl.ItemsSource = strFicheTypeList;
                    SegFicheTypeControl.VisibleSegmentsCount = strFicheTypeList.Count;
                    // Starts on segment 1. In GetFicheList, segment 0 selects PurchOrderType and
                    // any other index selects SalesOrderType.
                    SegFicheTypeControl.SelectedIndex = 1;

                    // The order of these three labels fixes the status codes that the handlers map
                    // them to: index 0 is 1, index 1 is 4 and index 2 is 2.
                    List<string> strOrderStatusFicheList = new List<string>() { MobileLanguages.Language.Fiche.lngFiche.Suggestion, MobileLanguages.Language.Fiche.lngFiche.Shipable, MobileLanguages.Language.Fiche.lngFiche.CannotBeShipped };
                    SegOrderStatusControl.ItemsSource = strOrderStatusFicheList;
                    SegOrderStatusControl.VisibleSegmentsCount = strOrderStatusFicheList.Count;
                    SegOrderStatusControl.SelectedIndex = 0;
                }
            }

            var DatePeriods = sData.DatePeriods();
            SegDateControl.ItemsSource = DatePeriods;
            SegDateControl.VisibleSegmentsCount = DatePeriods.Count;
            // Assigning 1 and then 0 guarantees at least one real change.
            // SegDateControl_SelectionChanged therefore runs and fills both pickers from period 0
            // before the first load.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;

            // From this point the handlers' calls load for real. The explicit call below performs
            // the first load.
            PageLoaded = true;
            GetFicheList();
            // GetFicheList is async void and returns to this line at its first await, so this runs
            // while the request may still be pending.
            sData.hideIndicator(indicator);
        }

        private void SegFicheTypeControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            GetFicheList();
        }
        /// <summary>
        /// sData.GetDateStringForReport turns the period index into begin and end texts, which are
        /// converted back to dates for the pickers. Changing a picker's Date can also fire its
        /// DateSelected handler, and each such call starts another load.
        /// </summary>
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string strBeginDate = "";
            string strEndDate = "";
            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out strBeginDate, out strEndDate);
            dtBeginDate.Date = sData.DateTimeFromScreen(strBeginDate);
            dtEndDate.Date = sData.DateTimeFromScreen(strEndDate);
            GetFicheList();
        }
        private void SegOrderStatusControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            GetFicheList();
        }
        /// <summary>
        /// Reloads every time the page is shown, so status changes made elsewhere appear without
        /// pulling to refresh.
        /// </summary>
        protected override void OnAppearing()
        {
            GetFicheList();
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
        /// Each call fills _Parameters from the current controls and the active user, so no filter
        /// state is kept anywhere else. The three using blocks cover the service call and both
        /// local database handles. The indicator is shown on entry and hidden on every exit path.
        /// </summary>
        private async void GetFicheList()
        {
            if (PageLoaded)
            {
                sData.showIndicator(indicator);
                using (wFicheManager fService = new wFicheManager())
                {
                    using (GeneralLocalDB general = new GeneralLocalDB())
                    {
                        using (FicheLocalDB ficheLocalDB = new FicheLocalDB())
                        {
                            // Segment 0 selects the purchase order type and any other index
                            // selects the sales order type. That code is stored as TRCODE and also
                            // used to look up the order type below.
                            int ORDER_TRCODE = SegFicheTypeControl.SelectedIndex == 0 ? sData.ActiveUser.AuthorizationDetail.PurchOrderType : sData.ActiveUser.AuthorizationDetail.SalesOrderType;
                            _Parameters.TRCODE = ORDER_TRCODE;
                            // Maps the status segment to its status code: 0 gives 1, 1 gives 4, 2
                            // gives 2, and anything else gives 0. btnConfirm_Clicked uses the same
                            // mapping.
                            switch (SegOrderStatusControl.SelectedIndex)
                            {
                                case 0:
                                    _Parameters.OrderStatus = 1;
                                    break;
                                case 1:
                                    _Parameters.OrderStatus = 4;
                                    break;
                                case 2:
                                    _Parameters.OrderStatus = 2;
                                    break;
                                default:
                                    _Parameters.OrderStatus = 0;
                                    break;
                            }

                            eOrderType orderType = general.GetOrderType(ORDER_TRCODE);
                            // When the order type is missing, a message is shown but the load
                            // continues. InputOutput and Status keep whatever values _Parameters
                            // already held.
                            if (orderType != null)
                            {
                                _Parameters.InputOutput = orderType.IOCODE;
                                _Parameters.Status = 4;
                            }
                            else
                            {
                                sData.hideIndicator(indicator);
                                sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheTypeNotFound);
                            }
                            // Each picker date is formatted with the screen date pattern and then
                            // converted to the database form by sData.DateStringForDatabase.
                            _Parameters.BeginDate = sData.DateStringForDatabase(dtBeginDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                            _Parameters.EndDate = sData.DateStringForDatabase(dtEndDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                            _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                            _Parameters.OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
                            _Parameters.BranchID = sData.ActiveUser.UserDetail.Branch.NR;
                            // A user without a factory is sent with FactoryNR 0.
                            _Parameters.FactoryNR = sData.ActiveUser.UserDetail.Factory == null ? 0 : sData.ActiveUser.UserDetail.Factory.NR;
                            _Parameters.ForReport = false;
                            // CustomerCustomSql is only assigned when the user's custom specodes
                            // are active. Otherwise it keeps any earlier value in _Parameters.
                            if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                            {
                                _Parameters.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                            }

                            // The server check runs before the request. On failure the indicator
                            // is hidden and, after a short delay, only a short message is shown;
                            // the list keeps what it had.
                            if (!await sData.isServerConnected())
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }
                            else
                            {
                                // The list's ItemsSource is bound to ".", so setting its
                                // BindingContext is what replaces the displayed rows.
                                _TempFicheList = await fService.FicheList(_Parameters);
                                lstFicheList.BindingContext = _TempFicheList;
                                if (_TempFicheList != null)
                                {
                                    for (int i = 0; i < _TempFicheList.Count; i++)
                                    {
                                        // Each DATE is converted in place from database form to
                                        // screen form for display. lstFicheList_ItemSelected
                                        // converts a picked row back before using it.
                                        _TempFicheList[i].DATE = sData.DateStringFromDatabase(_TempFicheList[i].DATE);
                                    }
                                    int ListCount = _TempFicheList.Count;
                                    // The label shows the count and the NET_TOTAL sum. Two fiches
                                    // of 100.5 and 49.5 give count 2 and sum 150, formatted with
                                    // sData.TotalDecimal() decimals.
                                    double ListSum = _TempFicheList.Sum(g => g.NET_TOTAL);
                                    lblItemCount.Text = ListCount.ToString() + "  " + MobileLanguages.Language.Common.lngCommon.Piece + " -- " + MobileLanguages.Language.Common.lngCommon.Total + " : " + sData.convertStringFromDouble(sData.TotalDecimal(), ListSum);

                                }
                                else
                                {
                                    lblItemCount.Text = "0 " + MobileLanguages.Language.Common.lngCommon.Piece + " -- " + MobileLanguages.Language.Common.lngCommon.Total + " : 0";
                                }
                                // Reapplies the current search text to the new list. That rebinds
                                // the list and rewrites the label set just above.
                                TextChanged();
                                // The confirm button is only offered when at least one fiche was
                                // loaded.
                                btnConfirm.IsVisible = (_TempFicheList != null && _TempFicheList.Count > 0);
                            }
                        }
                    }
                }
                sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Offers an action sheet for the picked row: three status choices, a review of the full
        /// fiche and the customer card. The status choices only change the in-memory row, and
        /// btnConfirm_Clicked sends those changes later.
        /// </summary>
        private async void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstFicheList.SelectedItem != null)
            {
                eTempFiche selectedItem = null;
                FICHE completedFiche = null;
                using (wFicheManager fService = new wFicheManager())
                {
                    using (FicheLocalDB localDB = new FicheLocalDB())
                    {
                        using (GeneralLocalDB general = new GeneralLocalDB())
                        {
                            string strCancel = MobileLanguages.Language.Fiche.lngFiche.ApproveRemoveAprove;
                            string strReview = MobileLanguages.Language.Common.lngCommon.Review;
                            string strSuggestion = "1-" + MobileLanguages.Language.Fiche.lngFiche.Suggestion;
                            string strCannotBeShipped = "2-" + MobileLanguages.Language.Fiche.lngFiche.CannotBeShipped;
                            string strShipable = "4-" + MobileLanguages.Language.Fiche.lngFiche.Shipable;
                            string strCustomerCardDetail = MobileLanguages.Language.Main.lngMain.Analysis;
                            // Options are told apart by comparing their texts. The "1-", "2-" and
                            // "4-" prefixes match the status codes each option sets.
                            string stSelection = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, strSuggestion, strCannotBeShipped, strShipable, strReview, strCustomerCardDetail);
                            if (stSelection != MobileLanguages.Language.Common.lngCommon.Cancel)
                            {
                                selectedItem = lstFicheList.SelectedItem as eTempFiche;

                                if (selectedItem != null)
                                {
                                    // DATE goes back to database form before any branch runs, and
                                    // the row keeps that form until the next load.
                                    selectedItem.DATE = sData.DateStringForDatabase(selectedItem.DATE);
                                    if (stSelection == strSuggestion)
                                    {
                                        // Each status choice flips isORDER_CONFIRMED and sets
                                        // ORDER_STATUS. Choosing the same status twice flips the
                                        // flag back while the status stays set. TextChanged
                                        // rebinds the list so the row's status image is redrawn.
                                        selectedItem.isORDER_CONFIRMED = !selectedItem.isORDER_CONFIRMED;
                                        selectedItem.ORDER_STATUS = 1;
                                        TextChanged();
                                    }
                                    else if (stSelection == strShipable)
                                    {
                                        selectedItem.isORDER_CONFIRMED = !selectedItem.isORDER_CONFIRMED;
                                        selectedItem.ORDER_STATUS = 4;
                                        TextChanged();
                                    }
                                    else if (stSelection == strCannotBeShipped)
                                    {
                                        selectedItem.isORDER_CONFIRMED = !selectedItem.isORDER_CONFIRMED;
                                        selectedItem.ORDER_STATUS = 2;
                                        TextChanged();
                                    }
                                    else if (stSelection == strCustomerCardDetail)
                                    {
                                        // CustomerCardDetail is async void and is not awaited, so
                                        // the selection is cleared below before the customer page
                                        // opens.
                                        CustomerCardDetail(selectedItem);
                                    }
                                    else if (stSelection == strReview)
                                    {
                                        //Review
                                        sData.showIndicator(indicator);
                                        // RefNo and LogoRecRefNo are written into the shared
                                        // _Parameters, so later requests carry these values too.
                                        _Parameters.RefNo = selectedItem.ID;
                                        _Parameters.LogoRecRefNo = selectedItem.LOGO_REC_REFNO;
                                        completedFiche = await fService.GetFicheFromService(_Parameters);
                                        if (completedFiche == null)
                                        {
                                            sData.hideIndicator(indicator);
                                            sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                                            // A fiche the service no longer returns triggers a
                                            // reload, so the list drops stale rows.
                                            GetFicheList();
                                            return;
                                        }
                                        else
                                        {
                                            sData.hideIndicator(indicator);
                                            if (completedFiche.FicheLines != null)
                                            {
                                                await Task.Delay(50);
                                                // The short delay lets the indicator hide before the
                                                // popup is pushed.
                                                await Navigation.PushPopupAsync(new Views.Fiche.Search.popFicheDetail(completedFiche, false), true);
                                            }
                                            else
                                            {
                                                sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                                                GetFicheList();
                                            }
                                        }
                                        lstFicheList.SelectedItem = null;
                                    }
                                    else
                                    {
                                        lstFicheList.SelectedItem = null;
                                        sData.hideIndicator(indicator);
                                    }
                                }
                                else
                                {
                                    lstFicheList.SelectedItem = null;
                                    sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                                }
                            }
                            else
                            {
                                lstFicheList.SelectedItem = null;
                            }
                        }
                    }
                }
                // Setting SelectedItem to null raises this handler again, and the null check at
                // the top ends that call.
                lstFicheList.SelectedItem = null;
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged();
        }
        /// <summary>
        /// Filters _TempFicheList by CUSTOMERCODE, CUSTOMERNAME, DOCUMENT_NUMBER or LOGO_REC_REFNO,
        /// trying lowercase, uppercase and unchanged comparisons. Empty or whitespace text binds a
        /// copy of the whole list, and an empty list is bound unchanged. A null list binds null and
        /// shows a zero count.
        /// </summary>
        private void TextChanged()
        {
            List<eTempFiche> aTempFicheList = _TempFicheList;
            if (_TempFicheList != null && _TempFicheList.Count > 0)
            {

                if (!String.IsNullOrWhiteSpace(txtSearchBar.Text))
                {

                    String SearchText = txtSearchBar.Text;
                    aTempFicheList = aTempFicheList.Where(c => (c.CUSTOMERCODE.ToLower().Contains(SearchText.ToLower()) || c.CUSTOMERNAME.ToLower().Contains(SearchText.ToLower()) || c.DOCUMENT_NUMBER.ToLower().Contains(SearchText.ToLower()) || c.LOGO_REC_REFNO.ToString().Contains(SearchText.ToLower()) ||
                                         c.CUSTOMERCODE.ToUpper().Contains(SearchText.ToUpper()) || c.CUSTOMERNAME.ToUpper().Contains(SearchText.ToUpper()) || c.DOCUMENT_NUMBER.ToUpper().Contains(SearchText.ToUpper()) || c.LOGO_REC_REFNO.ToString().Contains(SearchText.ToUpper()) ||
                                         c.CUSTOMERCODE.Contains(SearchText) || c.CUSTOMERNAME.Contains(SearchText) || c.DOCUMENT_NUMBER.Contains(SearchText) || c.LOGO_REC_REFNO.ToString().Contains(SearchText))).ToList();
                }
                else
                {
                    // A new list instance is bound so the BindingContext assignment registers as a
                    // change, even though the items are the same.
                    aTempFicheList = aTempFicheList.ToList();
                }
            }

            lstFicheList.BindingContext = aTempFicheList;
            // Clears the selection so that a row picked before filtering does not stay
            // highlighted.
            lstFicheList.SelectedItem = null;

            if (aTempFicheList != null)
            {
                int ListCount = aTempFicheList.Count;
                double ListSum = aTempFicheList.Sum(g => g.NET_TOTAL);
                // The count and total always describe the filtered rows, not the whole loaded
                // list.
                lblItemCount.Text = ListCount.ToString() + "  " + MobileLanguages.Language.Common.lngCommon.Piece + " -- " + MobileLanguages.Language.Common.lngCommon.Total + " : " + sData.convertStringFromDouble(sData.TotalDecimal(), ListSum);
            }
            else
            {
                lblItemCount.Text = "0 " + MobileLanguages.Language.Common.lngCommon.Piece + " -- " + MobileLanguages.Language.Common.lngCommon.Total + " : 0";
            }
        }

        /// <summary>
        /// Pads the three segment strips so they stay centred at a sensible width. On a tablet
        /// wider than 500, each strip keeps a fixed inner width: at width 800, fiche type gets
        /// (800-350)/2 = 225 on each side, leaving 350. Narrower tablets and portrait phones use
        /// 15, 10 and 5 percent; at width 400 that gives 60, 40 and 20. Landscape phones double
        /// those percentages. Any exception is swallowed, and because the base call is inside the
        /// try, it is then skipped.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double padding = 0;
                double padding2 = 0;
                double padding3 = 0;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        padding = (width - 350) / 2;
                        padding3 = (width - 425) / 2;
                        padding2 = (width - 500) / 2;
                        stackFicheType.Padding = new Thickness(padding, 5, padding, 5);
                        stackOrderStatus.Padding = new Thickness(padding3, 5, padding3, 5);
                        stackDateGroup.Padding = new Thickness(padding2, 5, padding2, 5);
                    }
                    else
                    {
                        padding2 = width * 5 / 100;
                        padding3 = width * 10 / 100;
                        padding = width * 15 / 100;

                        stackFicheType.Padding = new Thickness(padding, 5, padding, 5);
                        stackOrderStatus.Padding = new Thickness(padding3, 5, padding3, 5);
                        stackDateGroup.Padding = new Thickness(padding2, 5, padding2, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        padding2 = width * 5 / 100;
                        padding3 = width * 10 / 100;
                        padding = width * 15 / 100;

                        stackFicheType.Padding = new Thickness(padding, 5, padding, 5);
                        stackOrderStatus.Padding = new Thickness(padding3, 5, padding3, 5);
                        stackDateGroup.Padding = new Thickness(padding2, 5, padding2, 5);
                    }
                    else
                    {
                        padding2 = width * 10 / 100;
                        padding3 = width * 20 / 100;
                        padding = width * 30 / 100;
                        stackFicheType.Padding = new Thickness(padding, 5, padding, 5);
                        stackOrderStatus.Padding = new Thickness(padding3, 5, padding3, 5);
                        stackDateGroup.Padding = new Thickness(padding2, 5, padding2, 5);
                    }
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Runs as each row's cell appears. The local variable lstFicheList is that cell, not the
        /// page's list, and shadows the field of the same name. Only status codes 1, 2 and 4 set an
        /// image; other values leave the image source unchanged.
        /// </summary>
        private void viewFicheList_Appearing(object sender, EventArgs e)
        {
            ViewCell lstFicheList = (ViewCell)sender;
            eTempFiche Fiche = lstFicheList.BindingContext as eTempFiche;
            if (Fiche != null)
            {
                var stackStatus = lstFicheList.FindByName<StackLayout>("stackStatus");
                if (stackStatus != null)
                {
                    var imgStatus = stackStatus.FindByName<Image>("imgStatus");
                    if (imgStatus != null)
                    {
                        switch (Fiche.ORDER_STATUS)
                        {
                            case 1:
                                imgStatus.Source = "Suggestion.png";
                                break;
                            case 2:
                                imgStatus.Source = "CannotBeShipped.png";
                                break;
                            case 4:
                                imgStatus.Source = "Shipable.png";
                                break;
                            default:
                                break;
                        }
                    }
                }

                var stackDocumentNumber = lstFicheList.FindByName<StackLayout>("stackDocumentNumber");
                if (stackDocumentNumber != null)
                {
                    var lblDocumentNumber = lstFicheList.FindByName<Label>("lblDocumentNumber");
                    if (lblDocumentNumber != null)
                    {
                        string lblDocumentText = "";
                        // The document-number row is only shown when DOCUMENT_NUMBER has text. The
                        // record reference is appended only when it is above zero.
                        if (!string.IsNullOrWhiteSpace(Fiche.DOCUMENT_NUMBER))
                        {
                            stackDocumentNumber.IsVisible = true;
                            lblDocumentText = MobileLanguages.Language.Common.lngCommon.DocumentNumber + " : " + Fiche.DOCUMENT_NUMBER;
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                lblDocumentText = lblDocumentText + "   " + MobileLanguages.Language.Common.lngCommon.RecRefNo + " : " + Fiche.LOGO_REC_REFNO.ToString();
                            }
                            lblDocumentNumber.Text = lblDocumentText;
                        }
                        else
                        {
                            lblDocumentNumber.Text = "";
                            stackDocumentNumber.IsVisible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sends every loaded fiche whose ORDER_STATUS differs from the status currently shown,
        /// which means the rows the user changed through the action sheet. The indicator is hidden
        /// around the confirmation dialog and shown again only while the request runs.
        /// </summary>
        private async void btnConfirm_Clicked(object sender, EventArgs e)
        {
            sData.showIndicator(indicator);
            if (!await sData.isServerConnected())
            {
                sData.hideIndicator(indicator);
                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage, MobileLanguages.Language.Common.lngCommon.OK);
            }
            else
            {
                if (_TempFicheList != null && _TempFicheList.Count > 0)
                {
                    int ConfirmStatus;
                    // Uses the same segment-to-status mapping as GetFicheList, so ConfirmStatus is
                    // the status the list was loaded with.
                    switch (SegOrderStatusControl.SelectedIndex)
                    {
                        case 0:
                            ConfirmStatus = 1;
                            break;
                        case 1:
                            ConfirmStatus = 4;
                            break;
                        case 2:
                            ConfirmStatus = 2;
                            break;
                        default:
                            ConfirmStatus = 0;
                            break;
                    }

                    List<eOrderConfirm> Confirm = new List<eOrderConfirm>();
                    string strOperatorName = sData.ActiveUser.SysUser.Code;
                    // The operator code is cut to 15 characters before the date and time are
                    // appended. The minute is not zero-padded, so five past nine reads 9:5.
                    if (strOperatorName.Length > 15)
                        strOperatorName = strOperatorName.Substring(0, 15);
                    string strOrderExplanation = strOperatorName + "-" + DateTime.Now.Date.ToShortDateString() + "-" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();
                    // The combined explanation is cut to 32 characters.
                    if (strOrderExplanation.Length > 32)
                        strOrderExplanation = strOrderExplanation.Substring(0, 32);
                    for (int i = 0; i < _TempFicheList.Count; i++)
                    {
                        eTempFiche Fiche = _TempFicheList[i];
                        // Only rows moved away from the loaded status are collected. Each sends
                        // its record reference, its new status and the shared explanation.
                        if (ConfirmStatus != Fiche.ORDER_STATUS)
                        {
                            Confirm.Add(new eOrderConfirm
                            {
                                OrderRefNo = Fiche.LOGO_REC_REFNO,
                                OrderStatus = Fiche.ORDER_STATUS,
                                OrderExplanation = strOrderExplanation
                            });
                        }
                    }

                    // When nothing was changed, nothing is sent and a short choose-error message
                    // appears.
                    if (Confirm.Count == 0)
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ChooseErrorMessage);
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        // Choosing Cancel sends nothing and leaves the list as it is.
                        if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Fiche.lngFicheMessage.ChangeOrderStatusMessage, MobileLanguages.Language.Common.lngCommon.Approve, MobileLanguages.Language.Common.lngCommon.Cancel))
                        {
                            using (wFicheManager wService = new wFicheManager())
                            {
                                sData.showIndicator(indicator);
                                var changeResult = await wService.ChangeFicheStatus(Confirm);
                                await Task.Delay(50);
                                sData.hideIndicator(indicator);
                                if (changeResult != null && changeResult.IsSucceeded)
                                {
                                    // A call that reports success but returns a message other than
                                    // "OK" is still shown as an error.
                                    if (changeResult.Message != "OK")
                                    {
                                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, changeResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                                    }
                                    else
                                    {
                                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.SaveSuccessMessage);
                                    }
                                }
                                else
                                {
                                    // A null result falls back to the generic save error text.
                                    string strErrorMessage = changeResult != null ? changeResult.Message : MobileLanguages.Language.Common.lngCommon.SaveErrorMessage;
                                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, strErrorMessage, MobileLanguages.Language.Common.lngCommon.OK);
                                }
                                // Reloads after every send, whatever the outcome, so the rows show
                                // the statuses the server now holds.
                                GetFicheList();
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// GetFicheList returns at its first await, so the spinner is cleared almost at once. The
        /// busy indicator shows the rest of the load.
        /// </summary>
        private void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            GetFicheList();
            lstFicheList.IsRefreshing = false;
        }
        /// <summary>
        /// Fetches the customer card by CUSTOMER_ID and CUSTOMERCODE. On success it opens the
        /// customer detail page and only then hides the indicator. On null it waits briefly, shows
        /// the code in brackets in a short message and hides the indicator.
        /// </summary>
        private async void CustomerCardDetail(eTempFiche Fiche)
        {
            using (wCustomerManager w = new wCustomerManager())
            {
                sData.showIndicator(indicator);
                eCustomerCard unitPrices = await w.customerCardDetail(Fiche.CUSTOMER_ID, Fiche.CUSTOMERCODE);
                if (unitPrices != null)
                {
                    await Navigation.PushAsync(new Customers.CustomerDetail.pageCustomerDetail(unitPrices), true);
                    sData.hideIndicator(indicator);
                }
                else
                {
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.DetailNotFound + "[ " + Fiche.CUSTOMERCODE + " ]");
                    sData.hideIndicator(indicator);
                }
            }
        }
    }
}

/*
 * Loads, filters and acts on delivery order fiches for one status: status 0 comes from the server,
 * and any other status comes from the local order delivery database. GetFicheList fills the shared
 * _Parameters from the picker, the date pickers and the active user. It then fetches the list,
 * adds an address label to each row, converts dates for display, and hands the list to
 * TextChanged, which filters it into the ListView's BindingContext. Tapping a row offers actions
 * that depend on the status. Select, Edit and Activate go through GetFiche, which first resolves
 * any unfinished active fiche, then creates or reactivates a local delivery fiche and opens the
 * delivery page. The order type code is read back from the "code-name" prefix of the picker item.
 */
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Services.Order;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.Views.OrderDelivery.Fiche;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Main;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.OrderDelivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFicheList : CustomControls.mContentPage
    {
      
        #region DEFINE
        /// <summary>
        /// The full list from the last load, before any search filter. TextChanged always filters
        /// from this copy.
        /// </summary>
        private List<eTempFiche> _TempFicheList;
        /// <summary>
        /// Customer addresses, loaded once in the constructor and used to build each row's
        /// ADDRESS_CODE_NAME label.
        /// </summary>
        private List<eCustomerAddress> _AddressList;

        /// <summary>
        /// Query and selection parameters shared across the page. GetFicheList overwrites its
        /// filter fields, and the row actions set LogoRecRefNo and RefNo before GetFiche reads
        /// them.
        /// </summary>
        private eTempFicheParameters _Parameters;
        private FICHE _OrderFiche;

        /// <summary>
        /// The order type code parsed from the selected picker item. It is refreshed before each
        /// load and each active-fiche check, and GetFiche and ActivateFiche use it to build the
        /// active fiche's parameters.
        /// </summary>
        private int OrderTRCODE;

        #endregion
        #region CONSTRUCTOR
        /// <summary>
        /// Parameters.Status selects the data source and the row actions: 0 means server orders, 1
        /// means on-hold local fiches, and any other value means untransferred local fiches.
        /// </summary>
        public OrderFicheList(eTempFicheParameters Parameters)
        {
            _Parameters = Parameters;
         
            InitializeComponent();

            // Removes tabs and line breaks from the localized caption so the page title stays on
            // one line.
            this.Title = Regex.Replace(Language.Main.lngMain.OrderList, @"\t|\n|\r", "");

            using (GeneralLocalDB dbGeneral = new GeneralLocalDB())
            {
                eOrderType OT = dbGeneral.GetOrderType(1);

                if (OT != null)
                {
                    // Each item is stored as "code-name", for example "1-" followed by the type
                    // name. The part before the first '-' is later parsed back into OrderTRCODE.
                    var deger = "1-" + Regex.Replace(OT.NAME, @"\t|\n|\r", "");
                    PickerOrderType.Items.Add(deger);
                    PickerOrderType.SelectedItem = deger;
                    
                }

                OT = dbGeneral.GetOrderType(2);
                if (OT != null)
                {
                    PickerOrderType.Items.Add("2-" + Regex.Replace(OT.NAME, @"\t|\n|\r", ""));
                }
            }

            // Index 0 is order type 1 when it exists, or type 2 when only type 2 was found.
            PickerOrderType.SelectedIndex = 0;
           
            if (_Parameters != null)
            {
                if (_Parameters.Status == 0)
                {
                    this.Title = Regex.Replace(Language.Main.lngMain.OrderList, @"\t|\n|\r", "");

                }
                else if (_Parameters.Status == 1)
                    this.Title = Language.Main.lngMain.OrderDeliveryOnHoldForMenu;
                else
                    this.Title = Language.Main.lngMain.OrderUnTransferredForMenu;
            }

            // Fills the segmented control with the named date periods and shows them all at once.
            List<string> TempDateList = sData.DatePeriods();

            SegDateControl.ItemsSource = TempDateList;
            SegDateControl.VisibleSegmentsCount = TempDateList.Count();
            // Selecting 1 and then 0 makes SelectionChanged fire for index 0 even if the control
            // already sat at 0. That firing fills both date pickers with the first period's range.
            SegDateControl.SelectedIndex = 1;
            SegDateControl.SelectedIndex = 0;

            using (SQLiteManager.Customer.CustomerLocalDB Db = new SQLiteManager.Customer.CustomerLocalDB())
            {
                _AddressList = Db.GetAllAddress();
            }
            sData.hideIndicator(indicator);
            // Loads the list for the initial order type and period.
            GetFicheList();

        }
        #endregion
        //*********************************************************************
        #region OVERRIDE
        protected override void OnAppearing()
        {

            // Reloads every time the page appears, for example when returning from the delivery
            // page, so changes made there show in the list.
            GetFicheList();

            base.OnAppearing();
        }

        #endregion

        #region EVENT
       

        /// <summary>
        /// Turns the chosen period into begin and end date strings, converts them into the two date
        /// pickers, and reloads.
        /// </summary>
        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string FirstDate = "";
            string EndDate = "";

            sData.GetDateStringForReport(SegDateControl.SelectedIndex, out FirstDate, out EndDate);

            dtBeginDate.Date = sData.DateTimeFromScreen(FirstDate);
            dtEndDate.Date = sData.DateTimeFromScreen(EndDate);

            GetFicheList();
        }

        private void PickerOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means no item is selected, and there is nothing to parse. For "2-" followed
            // by a name, Split('-')[0] gives "2", so OrderTRCODE becomes 2, even when the name
            // itself contains a '-'.
            if (PickerOrderType.SelectedIndex != -1)
            {
                OrderTRCODE = Convert.ToInt32(PickerOrderType.SelectedItem.ToString().Split('-')[0]);

                GetFicheList();
            }
        }

        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetFicheList();
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetFicheList();
        }


        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {

            TextChanged();
        }
        /// <summary>
        /// Filters the last loaded list by the search text and publishes the result through the
        /// ListView's BindingContext, which drives ItemsSource through the "." binding. It also
        /// updates the count label, for example to "5" followed by the localized piece word.
        /// </summary>
        private void TextChanged()
        {
            List<eTempFiche> TempList = _TempFicheList;

            if (_TempFicheList != null && _TempFicheList.Count > 0)
            {
                // Blank or whitespace-only search text skips filtering, so the full list is shown.
                if (!string.IsNullOrWhiteSpace(txtSearchBar.Text))
                {
                    var SearchText = txtSearchBar.Text;

                    // A row matches when the text occurs in its customer code, document number,
                    // customer name or address label. The check is done in lower case, in upper
                    // case and as typed, so a match is still found when culture-sensitive case
                    // mapping makes one of the forms differ.
                    TempList = _TempFicheList
                                        .Where(c => (c.CUSTOMERCODE.ToLower().Contains(SearchText.ToLower()) ||
                                                     c.DOCUMENT_NUMBER.ToLower().Contains(SearchText.ToLower()) ||
                                                     c.CUSTOMERNAME.ToLower().Contains(SearchText.ToLower()) ||
                                                     c.ADDRESS_CODE_NAME.ToLower().Contains(SearchText.ToLower()) ||
                                                     c.CUSTOMERCODE.ToUpper().Contains(SearchText.ToUpper()) ||
                                                     c.DOCUMENT_NUMBER.ToUpper().Contains(SearchText.ToUpper()) ||
                                                     c.CUSTOMERNAME.ToUpper().Contains(SearchText.ToUpper()) ||
                                                     c.ADDRESS_CODE_NAME.ToUpper().Contains(SearchText.ToUpper()) ||
                                                     c.CUSTOMERNAME.ToString().Contains(SearchText) ||
                                                     c.CUSTOMERCODE.Contains(SearchText) ||
                                                     c.DOCUMENT_NUMBER.Contains(SearchText) ||
                                                     c.ADDRESS_CODE_NAME.Contains(SearchText)
                                                    )
                                                   ).ToList();
                }
            }

            lstFicheList.BindingContext = TempList;

            // A null list, as after a failed server call, shows a count of 0.
            if (TempList != null)
                lblItemCount.Text = TempList.Count() + " " + Language.Common.lngCommon.Piece;
            else
                lblItemCount.Text = 0 + " " + Language.Common.lngCommon.Piece;
        }

        /// <summary>
        /// Rebuilds _Parameters from the current controls and the active user, fetches the list for
        /// the current status, and decorates each row. It ends by calling TextChanged so the search
        /// text and item count are reapplied.
        /// </summary>
        private async void GetFicheList()
        {
            using (OrderService Service = new OrderService())
            {
                using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
                {
                    sData.showIndicator(indicator);

                    OrderTRCODE = Convert.ToInt32(PickerOrderType.SelectedItem.ToString().Split('-')[0]);
                    _Parameters.TRCODE = OrderTRCODE;
                    // The picker date is first formatted in the screen format and then converted
                    // to the database date string.
                    _Parameters.BeginDate = sData.DateStringForDatabase(dtBeginDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                    _Parameters.EndDate = sData.DateStringForDatabase(dtEndDate.Date.Date.ToString(sData.DateStringFormatForScreen()));
                    _Parameters.BranchID = sData.ActiveUser.UserDetail.Branch.NR;
                    // A user without a factory is queried with factory number 0.
                    _Parameters.FactoryNR = (sData.ActiveUser.UserDetail.Factory == null) ? 0 : sData.ActiveUser.UserDetail.Factory.NR;
                    _Parameters.WarehouseNR = sData.ActiveUser.UserDetail.Warehouse.NR;

                    _Parameters.ForOrderDelivery = true;

                    if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                    {
                        using (GeneralLocalDB dbg = new GeneralLocalDB())
                        {
                            // Order type 1 uses the sales-order module cypher codes, and any other
                            // type uses the purchase-order ones.
                            _Parameters.CyphCodes = dbg.CyphCode(new eCyphCode()
                            {
                                ModuleName = _Parameters.TRCODE == 1 ? CyphCodes.SalesOrder : CyphCodes.PurchOrder
                            }, true);
                        }
                    }


                    if (_Parameters.Status == 0)
                    {
                        // Without a server connection, the load stops and leaves the previous list
                        // in place.
                        if (!await sData.isServerConnected())
                        {
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            return;
                        }

                        var Result = await Service.NotDeliveredOrders(_Parameters);

                        if (Result.IsSucceeded)
                        {
                            // The service returns the list as JSON text, and a failed call leaves
                            // the list null.
                            _TempFicheList = JsonConvert.DeserializeObject<List<eTempFiche>>(Result.ReturnData.ToString());
                        }
                        else
                            _TempFicheList = null;
                    }
                    else if (_Parameters.Status == 1)
                    {
                        _TempFicheList = Db.GetFicheList(_Parameters);
                    }
                    else
                    {
                        _TempFicheList = Db.GetFicheList(_Parameters);
                     
                    }

                    if (_TempFicheList != null && _AddressList != null)
                    {
                        eTempFiche TempFiche = null;
                        eCustomerAddress TempAdr = null;
                        for (int i = 0; i < _TempFicheList.Count; i++)
                        {
                            TempFiche = _TempFicheList[i];
                            // Every row starts with a fixed default address label. A positive
                            // SHIP_ADDRESS_ID that matches an address LOGICALREF replaces it with
                            // CYPHCODE_CODE_NAME: for example, codes A and 001 with the name Depot
                            // give "A_001_Depot".
                            TempFiche.ADDRESS_CODE_NAME = "MERKEZ_MERKEZ ADRES";
                            if (TempFiche.SHIP_ADDRESS_ID > 0)
                            {
                                TempAdr = _AddressList.FirstOrDefault(X => X.LOGICALREF == TempFiche.SHIP_ADDRESS_ID);
                                if (TempAdr != null)
                                {
                                    TempFiche.ADDRESS_CODE_NAME = TempAdr.CYPHCODE + "_" + TempAdr.CODE + "_" + TempAdr.NAME;

                                }
                            }
                        }
                    }
                    lstFicheList.BindingContext = _TempFicheList;

                    if (_TempFicheList != null)
                    {

                        for (int i = 0; i < _TempFicheList.Count; i++)
                        {
                            // DATE is converted in place into the display format. A row's date is
                            // turned back into the database format when an action is chosen on it.
                            _TempFicheList[i].DATE = sData.DateStringFromDatabase(_TempFicheList[i].DATE);
                        }
                    }

                    TextChanged();

                    // Clears any leftover selection so the next tap raises ItemSelected.
                    lstFicheList.SelectedItem = null;
                    sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Offers actions by status: Review and Select for status 0, Review, Activate and Delete
        /// for status 1, and Review, Edit and Delete otherwise. Each path clears the selection, and
        /// the ItemSelected raised by that clearing stops at the null check.
        /// </summary>
        private async void lstFicheList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstFicheList.SelectedItem != null)
            {
                using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
                {
                    var Review = Language.Common.lngCommon.Review;
                    var Select = Language.Common.lngCommon.Select;
                    var Activate = Language.Common.lngCommon.Activate;
                    var Delete = Language.Common.lngCommon.Delete;
                    var Edit = Language.Common.lngCommon.Edit;

                    eTempFiche Fiche = null;

                    string Action = null;

                    if (_Parameters.Status == 0)
                    {
                        Action = await this.DisplayActionSheet(Language.Common.lngCommon.Choose,
                        Language.Common.lngCommon.Cancel,
                        null, new[] { Review, Select });
                    }
                    else if (_Parameters.Status == 1)//Beklemede Fişler
                    {
                        Action = await this.DisplayActionSheet(Language.Common.lngCommon.Choose,
                                                                      Language.Common.lngCommon.Cancel,
                                                                      null, new[] { Review, Activate, Delete });
                    }
                    else
                    {
                        Action = await this.DisplayActionSheet(Language.Common.lngCommon.Choose,
                                                 Language.Common.lngCommon.Cancel,
                                                 null, new[] { Review,  Edit, Delete });
                    }

                    if (Action != Language.Common.lngCommon.Cancel)
                    {
                        Fiche = lstFicheList.SelectedItem as eTempFiche;
                        if (Fiche != null)
                        {
                            // Turns the displayed date back into the database format before the
                            // fiche is used further.
                            Fiche.DATE = sData.DateStringForDatabase(Fiche.DATE);
                            if (Action == Review)
                            {
                                ShowOrderDetail(Fiche);
                                lstFicheList.SelectedItem = null;
                            }
                            else if (Action == Select)
                            {
                                // Select, Edit and Activate all record the server and local ids of
                                // the row and start GetFiche without awaiting it.
                                _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                                _Parameters.RefNo = Fiche.ID;
                                GetFiche();
                                lstFicheList.SelectedItem = null;
                            }
                            else if (Action == Edit)
                            {
                                _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                                _Parameters.RefNo = Fiche.ID;
                                GetFiche();
                                lstFicheList.SelectedItem = null;
                            }
                            else if (Action == Activate)
                            {
                                _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                                _Parameters.RefNo = Fiche.ID;
                                GetFiche();
                                lstFicheList.SelectedItem = null;
                                lstFicheList.SelectedItem = null;
                            }
                            else if (Action == Delete)
                            {
                                // Delete loads the full fiche from the local database by its id
                                // and then asks for confirmation inside DeleteFiche.
                                var Result = Db.GetFicheFromLocalDB(Fiche.ID);
                                if (Result != null)
                                {
                                    DeleteFiche(Result);
                                }
                                lstFicheList.SelectedItem = null;
                            }
                            else
                            {
                                lstFicheList.SelectedItem = null;
                            }
                        }
                        else
                        {
                            lstFicheList.SelectedItem = null;
                            await Task.Delay(50);
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
                        }
                    }
                    else
                        lstFicheList.SelectedItem = null;
                }
                lstFicheList.SelectedItem = null;
            }
        }
        /// <summary>
        /// Shows a popup with the fiche's lines. For status 0 the fiche is fetched from the server
        /// by LogoRecRefNo; for other statuses it is read locally by the row id. A fiche without
        /// lines, or no fiche at all, ends in a short message.
        /// </summary>
        private async void ShowOrderDetail(eTempFiche Fiche)
        {
            using (OrderService Service = new OrderService())
            {
                using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
                {

                    sData.showIndicator(indicator);

                    if (_Parameters.Status == 0)
                    {
                        _Parameters.LogoRecRefNo = Fiche.LOGO_REC_REFNO;
                        if (!await sData.isServerConnected())
                        {
                            await Task.Delay(50);
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            return;
                        }

                        var result = await Service.GetOrderDeliveryFiche(_Parameters);

                        if (result.IsSucceeded)
                        {
                            _OrderFiche = JsonConvert.DeserializeObject<FICHE>(result.ReturnData.ToString());
                        }
                        else
                            _OrderFiche = null;
                    }
                    else if (_Parameters.Status == 1)
                    {
                        _OrderFiche = Db.GetFicheFromLocalDB(Fiche.ID);
                    }
                    else
                    {
                        _OrderFiche = Db.GetFicheFromLocalDB(Fiche.ID);
                    }

                    if (_OrderFiche != null)
                    {
                        if (_OrderFiche.FicheLines != null && _OrderFiche.FicheLines.Count > 0)
                        {
                            await Task.Delay(50);

                            await Navigation.PushPopupAsync(new popOrderDetail(_OrderFiche.FicheLines));
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheLinesNotFound);
                        }
                        // The indicator is hidden only after the popup has been pushed or the
                        // message shown.
                        sData.hideIndicator(indicator);
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
                    }
                }
            }
        }
        /// <summary>
        /// Starts working on the fiche named by _Parameters. An unfinished active fiche of the
        /// current order type must be resolved first, and only then is the fiche created locally
        /// (status 0) or reactivated, after which the delivery page opens.
        /// </summary>
        private async void GetFiche()
        {
            using (OrderService Service = new OrderService())
            {

                using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
                {
                    sData.showIndicator(indicator);

                    // If an active fiche exists, the user picks Wait, Continue or Delete for it.
                    // The method then returns in every case, so the selected row is never opened
                    // in the same call.
                    FICHE Fiche = isExistActiveFiche();

                    if (Fiche != null)
                    {
                        sData.hideIndicator(indicator);

                        var Wait = Language.Fiche.lngFiche.WaitFiche;
                        var Continue = Language.Common.lngCommon.Continue;
                        var Delete = Language.Common.lngCommon.Delete;

                        var action = await this.DisplayActionSheet(Language.Fiche.lngFicheMessage.FoundedUncompletedFicheMessage + " \n (" + Fiche.FicheHeader.CUSTOMERNAME + " )"
                        , Language.Common.lngCommon.Cancel,
                        null, new[] { Wait, Continue, Delete });

                        if (action != Language.Common.lngCommon.Cancel)
                        {
                            if (action == Wait)
                            {
                                WaitFiche(Fiche);
                            }
                            else if (action == Continue)
                            {
                                ActivateFiche(Fiche);
                            }
                            else if (action == Delete)
                            {
                                DeleteFiche(Fiche);
                            }
                        }
                        return;
                    }

                    if (_Parameters.Status == 0)
                    {
                        if (!await sData.isServerConnected())
                        {
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            return;
                        }

                        var result = await Service.GetOrderDeliveryFiche(_Parameters);

                        if (result.IsSucceeded)
                        {
                            Fiche = JsonConvert.DeserializeObject<FICHE>(result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        // For the local statuses, the fiche is read by RefNo, the row id set by
                        // the row action.
                        Fiche = Db.GetFicheFromLocalDB(_Parameters.RefNo);
                    }

                    if (Fiche != null)
                    {
                        if (_Parameters.Status == 0)
                        {
                            eOperationResult<FICHE> FicheResult = null;
                            // Server orders are copied into a local delivery fiche first. If that
                            // creation fails, its message is shown and the page does not open.
                            Db.CreateDeliveryFiche(Fiche, out FicheResult);

                            if (!FicheResult.IsSucceeded)
                            {
                                sData.hideIndicator(indicator);
                                await Task.Delay(50);
                                sData.ShortMessage(FicheResult.Message);
                                return;
                            }
                        }
                        else
                        {
                            // A stored fiche is reactivated with status 0, source 3, shipped type
                            // 0 and the current order type before it is opened.
                            Fiche.FicheHeader.STATUS = 0;
                            Fiche.FicheHeader.SOURCE = 3;
                            Fiche.FicheHeader.SHIPPED_TYPE = 0;
                            Fiche.FicheHeader.TRCODE = OrderTRCODE;

                            Db.UpdateFiche(Fiche.FicheHeader, out eOperationResult<eTempFiche> Result);
                        }

                        var FicheParameters = new eTempFicheParameters();

                        FicheParameters.TRCODE = OrderTRCODE;
                        // Order type 1 gets InputOutput 4, and any other type gets 1.
                        FicheParameters.InputOutput = OrderTRCODE == 1 ? 4 : 1;
                        FicheParameters.FicheSource = 3;
                        FicheParameters.CustomerID = Fiche.FicheHeader.CUSTOMER_ID;
                        // Registers the header and these parameters as the app's active fiche
                        // before the delivery page is pushed.
                        sData.SetActiveFiche(Fiche.FicheHeader, FicheParameters);

                        await Task.Delay(50);

                        /// Fiş oluşturma sayfasına yönlendiriliyor
                        await Navigation.PushAsync(new pageDeliveryOrder(Fiche), true);
                    }
                    else
                    {
                        // Reached when the server call failed or the local lookup returned
                        // nothing.
                        sData.hideIndicator(indicator);
                        await Task.Delay(50);
                        sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
                    }

                    sData.hideIndicator(indicator);
                }
            }
        }
        private FICHE isExistActiveFiche()
        {
            using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
            {
                // Refreshes OrderTRCODE from the picker so that the check and the parameters built
                // afterwards use the same order type.
                OrderTRCODE = Convert.ToInt32(PickerOrderType.SelectedItem.ToString().Split('-')[0]);

                return Db.isExistActiveFiche(OrderTRCODE);
            }
        }
        /// <summary>
        /// Opens an existing active fiche as it is stored, without changing its status. It sets the
        /// same active-fiche parameters as GetFiche.
        /// </summary>
        private async void ActivateFiche(FICHE Fiche)
        {
            if (Fiche != null)
            {
                var FicheParameters = new eTempFicheParameters();

                FicheParameters.TRCODE = OrderTRCODE;
                FicheParameters.InputOutput = OrderTRCODE == 1 ? 4 : 1;
                FicheParameters.FicheSource = 3;
                FicheParameters.CustomerID = Fiche.FicheHeader.CUSTOMER_ID;
                sData.SetActiveFiche(Fiche.FicheHeader, FicheParameters);

                await Task.Delay(50);

                // Fiş detay sayfasına yönlendiriliyor.
                await Navigation.PushAsync(new pageDeliveryOrder(Fiche), true);
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
            }
        }
        /// <summary>
        /// Deletes only after the user confirms. On confirmation, the list is reloaded whether the
        /// delete succeeded or not.
        /// </summary>
        private async void DeleteFiche(FICHE Fiche)
        {

            if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Common.lngCommon.DeleteQuestionMessage, Language.Common.lngCommon.Delete, Language.Common.lngCommon.Cancel))
            {
                /// Fiş db den siliniyor
                using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
                {
                    Db.DeleteFiche(Fiche.FicheHeader, out eOperationResult<eTempFiche> Result);

                    if (Result.IsSucceeded)
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(Language.Common.lngCommon.DeleteSuccessMessage);
                    }
                    else
                    {
                        sData.ShortMessage(Result.Message);
                    }
                    /// FişList yeniden getiriliyor.
                    GetFicheList();
                }
            }
        }
        /// <summary>
        /// Puts the fiche on hold with STATUS 1, source 3 and shipped type 0, reports the result,
        /// and reloads the list.
        /// </summary>
        private async void WaitFiche(FICHE Fiche)
        {
            /// Fiş Beklemede durumuna getiriliyor
            using (OrderDeliveryLocalDB Db = new OrderDeliveryLocalDB())
            {
                Fiche.FicheHeader.STATUS = 1;
                Fiche.FicheHeader.SOURCE = 3;
                Fiche.FicheHeader.SHIPPED_TYPE = 0;

                Db.UpdateFiche(Fiche.FicheHeader, out eOperationResult<eTempFiche> Result);

                if (Result.IsSucceeded)
                {
                    await Task.Delay(50);
                    sData.ShortMessage(Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    sData.ShortMessage(Result.Message);
                }
                /// FişList yeniden getiriliyor.
                GetFicheList();
            }
        }
        #endregion

        /// <summary>
        /// Sets the side padding of the date header from the page size. On a tablet wider than 500,
        /// a 500-wide band is centred, so width 800 gives 150 on each side; a narrower tablet gets
        /// 5% of the width. A phone gets 5% in portrait (width 360 gives 18) and 10% in landscape
        /// (width 640 gives 64). Other idioms keep the padding set when the page was built.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double Padding = 0;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        Padding = (width - 500) / 2;
                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 5);
                    }
                    else
                    {
                        Padding = width * 5 / 100;
                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        Padding = width * 5 / 100;
                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 5);
                    }
                    else
                    {
                        Padding = width * 10 / 100;
                        stackDateGroup.Padding = new Thickness(Padding, 5, Padding, 5);
                    }
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception ExS)
            {
            }
        }

        /// <summary>
        /// When a cell appears and its fiche has a non-blank TRANSFER_ERROR, this shows the cell's
        /// error stack and fills its label with the localized error word and the message. The
        /// controls are looked up by name within the cell.
        /// </summary>
        private void viewFicheList_Appearing(object sender, EventArgs e)
        {
            ViewCell Cell = (ViewCell)sender;
            eTempFiche Fiche = Cell.BindingContext as eTempFiche;
            if (Fiche != null)
            {
                if (!string.IsNullOrWhiteSpace(Fiche.TRANSFER_ERROR))
                {
                    StackLayout _stackTransferError = Cell.FindByName<StackLayout>("stackTransferError");
                    if (_stackTransferError != null)
                    {
                        _stackTransferError.IsVisible = true;
                        var _lblTransferError = Cell.FindByName<Label>("lblTransferError");
                        if (_lblTransferError != null)
                        {
                            _lblTransferError.Text = Language.Common.lngCommon.Error + " : " + Fiche.TRANSFER_ERROR;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetFicheList is not awaited, so the pull-to-refresh spinner stops at once while the
        /// reload continues behind the busy indicator.
        /// </summary>
        private void lstFicheList_Refreshing(object sender, EventArgs e)
        {
            GetFicheList();
            lstFicheList.IsRefreshing = false;
        }

    }
}

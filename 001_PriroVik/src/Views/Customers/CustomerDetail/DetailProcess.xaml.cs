/*
 * Runs a customer-detail menu from which the user starts invoices, waybills and orders in both
 * sales and purchase direction, a collection, or a visit for the customer card passed in. Each
 * entry is shown or hidden by the active user's authorization. The document tap handlers build an
 * eTempFicheParameters object, offer to resume an already active document, then call
 * GetCustomerAddress, while the visit tap builds an eVisitSP instead. GetCustomerAddress either
 * uses the customer's single address at once or opens a popup whose choice comes back through the
 * "customerAddress" message handled in OnAppearing, and in both cases the _Source field picks
 * SetTempFiche (0) or SetVisitFiche (any other value) to continue. Those two methods, like the
 * collection tap, first pass isLocationCorrect, which can require the device to be within a
 * configured distance of the customer's stored coordinates.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.Visit;
using PriroVik.Model.Visit_Advanced;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.Visit;
using PriroVik.SQLiteManager.Visit_Advanced;
using PriroVik.Views.Collection;
using PriroVik.Views.Visit;
using PriroVik.Views.Visit_Advanced;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Menu;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.User;
using MobileLanguages;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Main;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers.CustomerDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailProcess : CustomControls.mContentPage
    {
        private readonly wMenuManager menu = new wMenuManager();
        /// <summary>
        /// Customer card the page was opened for; its CardDefination supplies the ID, code and
        /// route order number copied into every parameter object, and its Address list is read by
        /// Collection_Tapped.
        /// </summary>
        private eCustomerCard _CardDetail = null;

        /// <summary>
        /// Address chosen for the current action. It is written by GetCustomerAddress, the message
        /// handler or Collection_Tapped, and read by isLocationCorrect, which skips the distance
        /// check while this is null.
        /// </summary>
        private eCustomerAddress _customerAddress = null;

        /// <summary>
        /// Document parameters rebuilt by each document tap handler and completed with AddressID
        /// before SetTempFiche runs; the message handler relies on the object from the last tap
        /// still being here.
        /// </summary>
        private eTempFicheParameters _Parameters = null;

        /// <summary>
        /// Visit parameters rebuilt by Visit_Tapped and completed with AddressID before
        /// SetVisitFiche runs.
        /// </summary>
        private eVisitSP _VisitParameters = null;

        /// <summary>
        /// Authorization settings of the active user, captured once in the constructor; module
        /// flags, document type codes and the GPS rules are all read from here.
        /// </summary>
        private eAuthorization _Auth;

        private eGeneralSettings _General;

        /// <summary>
        /// Selects which flow an address result continues: the document taps set 0 and the visit
        /// tap sets 3. The address code tests only for 0, so any other value, including the initial
        /// -1, takes the visit path.
        /// </summary>
        private int _Source = -1;

        /// <summary>
        /// Stores the card and user settings before InitializeComponent and applies permissions
        /// after it, because SetAuthorized writes to the XAML-named stacks and labels, which are
        /// only assigned by InitializeComponent.
        /// </summary>
        public DetailProcess(eCustomerCard CardDetail)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _CardDetail = CardDetail;
            IconImageSource = "infoFiche.png";

            InitializeComponent();

            SetAuthorized();
            // The page starts with the busy indicator hidden; the location checks show it again
            // while they work.
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Registers the handler for the address the CustomerAddress popup publishes when the
        /// customer has several addresses. It sets AddressID on whichever parameter object _Source
        /// selects and continues the matching flow, so the parameters built by the last tap must
        /// still be in place when the message arrives.
        /// </summary>
        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<PriroVik.Views.Customers.CustomerAddress, eCustomerAddress>(this, "customerAddress", (page, address) =>
            {
                // A null address is ignored, which leaves the started flow stopped with no
                // document or visit opened.
                if (address != null)
                {
                    _customerAddress = address;
                    if (_Source == 0)
                    {
                        _Parameters.AddressID = _customerAddress.LOGICALREF;

                        SetTempFiche();
                    }
                    else
                    {
                        _VisitParameters.AddressID = _customerAddress.LOGICALREF;
                        SetVisitFiche();
                    }
                }
            });
            // Clears any indicator still showing when the page comes back into view, such as after
            // a pushed document or visit page is popped.
            sData.hideIndicator(indicator);
        }

        protected override void OnDisappearing()
        {
            // Removes the subscription made in OnAppearing, so the address handler does not stay
            // registered on a page that is no longer shown.
            MessagingCenter.Unsubscribe<CustomerAddress, eCustomerAddress>(this, "customerAddress");
            base.OnDisappearing();
        }

        /// <summary>
        /// Shows each entry only when its module flag is set and replaces each document label with
        /// the configured type's name. Without an active user the page closes itself instead.
        /// </summary>
        private void SetAuthorized()
        {
            if (sData.ActiveUser != null)
            {
                var auth = _Auth;

                #region "Invoice"
                stackSalesInvoice.IsVisible = auth.SalesInvoiceModule;
                stackPurchInvoice.IsVisible = auth.PurchInvoiceModule;
                #endregion

                #region "Waybill"

                stackSalesWaybill.IsVisible = auth.SalesWaybillModule;
                stackPurchWaybill.IsVisible = auth.PurchWaybillModule;
                #endregion

                #region "Order"

                stackSalesOrder.IsVisible = auth.SalesOrderModule;
                stackPurchOrder.IsVisible = auth.PurchOrderModule;
                #endregion

                #region "Finane"
                // The collection entry is shown when any one of the six collection or payment
                // permissions is granted.
                stackCollection.IsVisible = (auth.CollectionModule || auth.CashCollection || auth.CreditCollection ||
                                             auth.CheckCollection || auth.BondCollection || auth.CashPayment);
                #endregion

                #region "Visit"
                // One entry serves both the plain and the advanced visit module; Visit_Tapped
                // chooses between them from the general settings, not from these flags.
                stackVisit.IsVisible = auth.VisitModule || auth.AdvancedVisitModule;
                #endregion


                // A label keeps its XAML text when its type code has no row in the local database.
                // Otherwise tabs, carriage returns and line feeds are removed from the stored name
                // with no space put in their place, and the localized kind is appended in
                // parentheses, so a name "Retail Sales\r\n" becomes "Retail Sales ( " plus the
                // Invoice text plus " )".
                using (var lDB = new GeneralLocalDB())
                {
                    var tana = lDB.GetInvoiceType(auth.SalesInvoiceType);
                    if (tana != null)
                        lblSalesInvoice.Text = Regex.Replace(tana.NAME, @"\t|\n|\r", "") + " ( " + Language.Main.lngMain.Invoice + " )";

                    tana = lDB.GetInvoiceType(auth.PurchInvoiceType);
                    if (tana != null)
                        lblPurchInvoice.Text = Regex.Replace(tana.NAME, @"\t|\n|\r", "") + " ( " + Language.Main.lngMain.Invoice + " )";

                    var tanb = lDB.GetWaybillType(auth.SalesWaybillType);
                    if (tanb != null)
                        lblSalesWaybill.Text = Regex.Replace(tanb.NAME, @"\t|\n|\r", "") + " ( " + Language.Main.lngMain.Dispatch + " )";

                    tanb = lDB.GetWaybillType(auth.PurchWaybillType);
                    if (tanb != null)
                        lblPurchWaybill.Text = Regex.Replace(tanb.NAME, @"\t|\n|\r", "") + " ( " + Language.Main.lngMain.Dispatch + " )";

                    var tanc = lDB.GetOrderType(auth.SalesOrderType);
                    if (tanc != null)
                        lblSalesOrder.Text = Regex.Replace(tanc.NAME, @"\t|\n|\r", "") + " ( " + Language.Main.lngMain.Order + " )";

                    tanc = lDB.GetOrderType(auth.PurchOrderType);
                    if (tanc != null)
                        lblPurchaseOrder.Text = Regex.Replace(tanc.NAME, @"\t|\n|\r", "") + " ( " + Language.Main.lngMain.Order + " )";

                    // The visit and finance labels come only from the localized resources, not
                    // from the database.
                    lblVisit.Text = Language.Main.lngMain.Visit;
                    lblFinance.Text = Language.Main.lngMain.Finance;
                }
            }
            else
            {
                // With no active user, no entries are configured and the page is popped.
                Navigation.PopAsync();
            }
        }

        /// <summary>
        /// This is the final gate before a document is opened: the location check, then, for some
        /// documents, a server-backed average expiry check of the customer, and only then
        /// wFicheManager.SetTempFiche. It is async void, so the callers in GetCustomerAddress and
        /// the message handler carry on without waiting for it.
        /// </summary>
        private async void SetTempFiche()
        {
            using (wFicheManager w = new wFicheManager())
            {
                // A failed location check has already shown its own message, so only the indicator
                // needs clearing here.
                if (!await isLocationCorrect())
                {
                    sData.hideIndicator(indicator);
                    return;
                }

                // The expiry rule applies only when AvgExpiryForFiche is non-zero and the
                // InputOutput code resolved by the tap handler equals 4.
                if (_Auth.AvgExpiryForFiche != 0 && _Parameters.InputOutput == 4)
                {
                    // Without a server connection the expiry check cannot run, so the user gets an
                    // error alert and no document is opened.
                    if (!await sData.isServerConnected())
                    {
                        await DisplayAlert(Language.Common.lngCommon.Error,
                        Language.Common.lngCommon.ServerConnectionRequiredMessage,
                        Language.Common.lngCommon.OK);
                        return;
                    }

                    using (wCustomerManager wc = new wCustomerManager())
                    {
                        // A false result stops the flow; this method shows no message of its own
                        // for it.
                        if (!await wc.isAvgExpiryCorrect(_CardDetail, _Auth, this, indicator))
                            return;
                    }
                }

                // The manager is given this page's Navigation and indicator together with the
                // parameters whose AddressID was just filled in.
                w.SetTempFiche(Navigation, indicator, _Parameters);
            }
        }

        /// <summary>
        /// Returns the distance in kilometres between the device's current position and
        /// customerPosition. It returns -1 when permission is not granted, no position is found or
        /// any exception occurs, and each of those cases shows a short message first. A real
        /// distance is never negative, so -1 cannot be mistaken for a result by isLocationCorrect.
        /// </summary>
        private async Task<double> CalculateGPSInfo(Location customerPosition)
        {
            try
            {
                var statusp = await CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());

                if (statusp != PermissionStatus.Granted)
                {
                    sData.ShortMessage(Language.Common.lngCommon.LocationPermissionRequried);
                    return -1;
                }

                // Brief 50 ms yields surround showing the indicator before the location lookup
                // starts.
                await Task.Delay(50);
                sData.showIndicator(indicator);

                await Task.Delay(50);

                // A null position is treated like a failed lookup and reported as location not
                // found.
                Location location = await LocationInfo.GetLocation();
                if (location == null)
                {
                    sData.ShortMessage(Language.Customer.lngCustomerMessage.LocationNotFound);
                    return -1;
                }

                // Only the latitude and longitude of the reading are copied into the point used
                // for the distance.
                Location match = new Location(location.Latitude, location.Longitude);
                // CalculateDistance gives a great-circle distance; with Kilometers a point 350 m
                // away yields 0.35.
                var distance = Location.CalculateDistance(match, customerPosition, DistanceUnits.Kilometers);
                return distance;
            }
            catch (Exception)
            {
                sData.ShortMessage(Language.Customer.lngCustomerMessage.LocationNotFound);
                return -1;
            }
        }

        /// <summary>
        /// Returns true when the GPS rule is off or no address is selected. Otherwise it returns
        /// true only when the address has coordinates that parse, the device position is found, and
        /// the device is closer than GPSDistance metres to them. Every false result has already
        /// shown a message, and the callers stop their flow and hide the indicator on false.
        /// </summary>
        private async Task<bool> isLocationCorrect()
        {
            if (_Auth.GPSInfoRequired)
            {
                await Task.Delay(50);
                // The indicator is shown before any checks, and on a true result it is left
                // showing for the caller's next step.
                sData.showIndicator(indicator);

                if (_customerAddress != null)
                {
                    try
                    {

                        double distance = 0;

                        // Missing coordinates on a selected address block the action rather than
                        // skipping the check.
                        if (string.IsNullOrWhiteSpace(_customerAddress.LATITUTE) || string.IsNullOrWhiteSpace(_customerAddress.LONGITUDE))
                        {
                            sData.ShortMessage(Language.Customer.lngCustomerMessage.LocationNotDefined);
                            return false;
                        }

                        // Coordinates are stored as text and parsed with the app's number format;
                        // text that does not parse throws and lands in the catch below. The
                        // variable named distance briefly holds the longitude here.
                        var latitue = Convert.ToDouble(_customerAddress.LATITUTE, sData.numberFormat);
                        distance = Convert.ToDouble(_customerAddress.LONGITUDE, sData.numberFormat);
                        Location customerLocation = new Location(latitue, distance);

                        double totalDistance = 0;
                        // The -1 failure value from CalculateGPSInfo is tested inside the
                        // condition; any other value is the distance in km.
                        if ((totalDistance = await CalculateGPSInfo(customerLocation)) == -1)
                        {
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(Language.Customer.lngCustomerMessage.LocationNotDefined);

                            return false;
                        }

                        // Converts km to metres to compare with GPSDistance: 0.35 km becomes 350
                        // m, which is rejected when GPSDistance is 300 and accepted when it is
                        // 500. A distance exactly equal to the limit is also rejected.
                        totalDistance = totalDistance * 1000;

                        if (totalDistance >= _Auth.GPSDistance)
                        {
                            sData.hideIndicator(indicator);
                            await DisplayAlert(Language.Common.lngCommon.Error, Language.Customer.lngCustomerMessage.AwayCustomerLocation, Language.Common.lngCommon.OK);
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Parsing and other failures are reported with the full exception text and
                        // block the action.
                        sData.hideIndicator(indicator);
                        sData.ShortMessage("Convert error ( " + ex.ToString() + " )");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Decides which address the current flow uses and continues that flow. With several
        /// addresses it opens the CustomerAddress popup and returns, and the message handler in
        /// OnAppearing continues once one is picked. With exactly one address it uses that address
        /// at once, and with none or a null list it uses an empty address and AddressID 0. In these
        /// direct cases SetTempFiche or SetVisitFiche is chosen by _Source and started without
        /// being awaited.
        /// </summary>
        private async Task GetCustomerAddress(int CustomerID, string CustomerCode)
        {
            using (var wC = new wCustomerManager())
            {
                //Get Customer Address 
                var _addressList = await wC.customerAddressList(CustomerID, CustomerCode);
                if (_addressList != null && _addressList.Count > 0)
                {
                    if (_addressList.Count > 1)
                    {
                        await Task.Delay(50);
                        // Nothing continues after the popup here; the user's choice arrives later
                        // as the "customerAddress" message.
                        await Navigation.PushPopupAsync(new PriroVik.Views.Customers.CustomerAddress(_addressList), true);
                    }
                    else
                    {
                        _customerAddress = _addressList[0];
                        if (_Source == 0)
                        {
                            _Parameters.AddressID = _customerAddress.LOGICALREF;

                            SetTempFiche();
                        }
                        else
                        {
                            _VisitParameters.AddressID = _customerAddress.LOGICALREF;

                            SetVisitFiche();
                        }
                    }
                }
                else
                {
                    // The empty address object keeps _customerAddress non-null, so when the GPS
                    // rule is on, isLocationCorrect still runs its coordinate checks against it.
                    _customerAddress = new eCustomerAddress();
                    if (_Source == 0)
                    {
                        // AddressID 0 is what the document receives when the customer has no
                        // address.
                        _Parameters.AddressID = 0;

                        SetTempFiche();
                    }
                    else
                    {
                        _VisitParameters.AddressID = 0;

                        SetVisitFiche();
                    }
                }
            }
        }

        /// <summary>
        /// Starts a sales invoice. It checks the working date, hides the menu, and builds the
        /// parameters from the sales invoice type and the customer card. It then either resumes an
        /// existing active document or goes straight to address selection.
        /// </summary>
        private async void SalesInvoice_Tapped(object sender, EventArgs e)
        {
            using (FicheLocalDB fLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB gLDB = new GeneralLocalDB())
                {
                    var dateOperationResult = new eOperationResult<bool>();
                    // An invalid working date stops the action before any state changes, and the
                    // result's Message is shown.
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    // The menu stays hidden while the action runs; both early returns below and
                    // the end of the method show it again.
                    stackMain.IsVisible = false;

                    // _Source 0 routes the address result, direct or from the popup, to
                    // SetTempFiche.
                    _Source = 0;
                    _Parameters = new eTempFicheParameters();
                    _Parameters.FicheSource = (int)eFicheSource.Fiche;
                    _Parameters.TRCODE = _Auth.SalesInvoiceType;
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    _Parameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _Parameters.RootEnabled = _Auth.RootTracking;
                    _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                    _Parameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // The input/output code comes from the invoice type row; if that type is not
                    // in the local database, a sales invoice falls back to Output.
                    var inv = gLDB.GetInvoiceType(_Parameters.TRCODE);
                    if (inv != null)
                        _Parameters.InputOutput = inv.IOCODE;
                    else
                        _Parameters.InputOutput = (int)eFicheIO.Output;

                    // Looks for an active document matching these parameters. When one exists, the
                    // user chooses between resuming it and cancelling, and cancelling starts no
                    // document.
                    eTempFiche Fiche = fLDB.isExistActiveFiche(_Parameters);
                    if (Fiche != null)
                    {
                        string customerInfo = " ( " + Fiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + customerInfo + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage,
                                         Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            // A document with a LOGO_REC_REFNO greater than zero is not resumed;
                            // the user is warned and the flow stops.
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (Fiche.COMMON_REFNO > 0)
                            {
                                // A document with a COMMON_REFNO greater than zero is not resumed
                                // either; a short message is shown instead.
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage);
                                return;
                            }
                            else
                            {
                                // Otherwise the existing document is marked Active again and
                                // saved. Only a successful update continues to address selection,
                                // and a failed one ends without a message.
                                Fiche.STATUS = (int)eTempFicheStatus.Active;
                                fLDB.UpdateFiche(Fiche, out eOperationResult<eTempFiche> ticket);
                                if (ticket.IsSucceeded)
                                {
                                    await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                    }

                    // Reached after a cancel, after a failed update, or once GetCustomerAddress
                    // returns, which happens without waiting for the popup choice or for
                    // SetTempFiche to finish.
                    stackMain.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Follows the same flow as SalesInvoice_Tapped for the purchase invoice type; it differs
        /// only in where TRCODE comes from and in the fallback direction.
        /// </summary>
        private async void PurchInvoice_Tapped(object sender, EventArgs e)
        {
            using (FicheLocalDB fLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB gLDB = new GeneralLocalDB())
                {
                    var dateOperationResult = new eOperationResult<bool>();
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    stackMain.IsVisible = false;

                    _Source = 0;
                    _Parameters = new eTempFicheParameters();
                    _Parameters.FicheSource = (int)eFicheSource.Fiche;
                    _Parameters.TRCODE = _Auth.PurchInvoiceType;
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    _Parameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _Parameters.RootEnabled = _Auth.RootTracking;
                    _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                    _Parameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // Without a type row, a purchase invoice falls back to Input.
                    var inv = gLDB.GetInvoiceType(_Parameters.TRCODE);
                    if (inv != null)
                        _Parameters.InputOutput = inv.IOCODE;
                    else
                        _Parameters.InputOutput = (int)eFicheIO.Input;

                    eTempFiche Fiche = fLDB.isExistActiveFiche(_Parameters);
                    if (Fiche != null)
                    {
                        string customerInfo = " ( " + Fiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + customerInfo + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage,
                                           Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (Fiche.COMMON_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage);
                                return;
                            }
                            else
                            {
                                Fiche.STATUS = (int)eTempFicheStatus.Active;
                                fLDB.UpdateFiche(Fiche, out eOperationResult<eTempFiche> ticket);
                                if (ticket.IsSucceeded)
                                {
                                    await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                    }

                    stackMain.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Runs the document flow with FicheSource set to Order and the sales order type code, so
        /// the active-document lookup and the manager receive order parameters.
        /// </summary>
        private async void SalesOrder_Tapped(object sender, EventArgs e)
        {
            using (FicheLocalDB fLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB gLDB = new GeneralLocalDB())
                {
                    var dateOperationResult = new eOperationResult<bool>();
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    stackMain.IsVisible = false;

                    _Source = 0;
                    _Parameters = new eTempFicheParameters();
                    _Parameters.FicheSource = (int)eFicheSource.Order;
                    _Parameters.TRCODE = _Auth.SalesOrderType;
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    _Parameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _Parameters.RootEnabled = _Auth.RootTracking;
                    _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                    _Parameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // The IO code is read from the order types, with Output as the fallback for a
                    // sales order.
                    var ord = gLDB.GetOrderType(_Parameters.TRCODE);
                    if (ord != null)
                        _Parameters.InputOutput = ord.IOCODE;
                    else
                        _Parameters.InputOutput = (int)eFicheIO.Output;

                    eTempFiche Fiche = fLDB.isExistActiveFiche(_Parameters);
                    if (Fiche != null)
                    {
                        string customerInfo = " ( " + Fiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + customerInfo + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage,
                                        Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (Fiche.COMMON_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage);
                                return;
                            }
                            else
                            {
                                Fiche.STATUS = (int)eTempFicheStatus.Active;
                                fLDB.UpdateFiche(Fiche, out eOperationResult<eTempFiche> ticket);
                                // Resuming follows the same rules as for invoices: a positive
                                // reference number blocks it, and otherwise the status is reset
                                // and saved.
                                if (ticket.IsSucceeded)
                                {
                                    await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                    }

                    stackMain.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Purchase counterpart of SalesOrder_Tapped, using the purchase order type code.
        /// </summary>
        private async void PurchOrder_Tapped(object sender, EventArgs e)
        {
            using (FicheLocalDB fLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB gLDB = new GeneralLocalDB())
                {
                    var dateOperationResult = new eOperationResult<bool>();
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    stackMain.IsVisible = false;
                    _Source = 0;
                    _Parameters = new eTempFicheParameters();
                    _Parameters.FicheSource = (int)eFicheSource.Order;
                    _Parameters.TRCODE = _Auth.PurchOrderType;
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    _Parameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _Parameters.RootEnabled = _Auth.RootTracking;
                    _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                    _Parameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // A purchase order falls back to Input when its order type row is missing.
                    var ord = gLDB.GetOrderType(_Parameters.TRCODE);
                    if (ord != null)
                        _Parameters.InputOutput = ord.IOCODE;
                    else
                        _Parameters.InputOutput = (int)eFicheIO.Input;

                    eTempFiche Fiche = fLDB.isExistActiveFiche(_Parameters);
                    if (Fiche != null)
                    {
                        string customerInfo = " ( " + Fiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + customerInfo + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage,
                                             Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (Fiche.COMMON_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage);
                                return;
                            }
                            else
                            {
                                Fiche.STATUS = (int)eTempFicheStatus.Active;
                                fLDB.UpdateFiche(Fiche, out eOperationResult<eTempFiche> ticket);
                                if (ticket.IsSucceeded)
                                {
                                    await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                    }

                    stackMain.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Waybill version of the document flow, with FicheSource set to Waybill and the sales
        /// waybill type code.
        /// </summary>
        private async void SalesWaybill_Tapped(object sender, EventArgs e)
        {
            using (FicheLocalDB fLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB gLDB = new GeneralLocalDB())
                {
                    var dateOperationResult = new eOperationResult<bool>();
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    stackMain.IsVisible = false;

                    _Source = 0;
                    _Parameters = new eTempFicheParameters();
                    _Parameters.FicheSource = (int)eFicheSource.Waybill;
                    _Parameters.TRCODE = _Auth.SalesWaybillType;
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    _Parameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _Parameters.RootEnabled = _Auth.RootTracking;
                    _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                    _Parameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // The IO code comes from the waybill types, defaulting to Output for a sales
                    // waybill.
                    var way = gLDB.GetWaybillType(_Parameters.TRCODE);
                    if (way != null)
                        _Parameters.InputOutput = way.IOCODE;
                    else
                        _Parameters.InputOutput = (int)eFicheIO.Output;

                    eTempFiche Fiche = fLDB.isExistActiveFiche(_Parameters);
                    if (Fiche != null)
                    {
                      
                            string customerInfo = " ( " + Fiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + customerInfo + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage,
                                        Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (Fiche.COMMON_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage);
                                return;
                            }
                            else
                            {
                                Fiche.STATUS = (int)eTempFicheStatus.Active;
                                fLDB.UpdateFiche(Fiche, out eOperationResult<eTempFiche> ticket);
                                if (ticket.IsSucceeded)
                                {
                                    await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                    }

                    stackMain.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Purchase waybill version of the document flow, using the purchase waybill type code.
        /// </summary>
        private async void PurchWaybill_Tapped(object sender, EventArgs e)
        {
            using (FicheLocalDB fLDB = new FicheLocalDB())
            {
                using (GeneralLocalDB gLDB = new GeneralLocalDB())
                {

                    var dateOperationResult = new eOperationResult<bool>();
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    stackMain.IsVisible = false;

                    _Source = 0;
                    _Parameters = new eTempFicheParameters();
                    _Parameters.FicheSource = (int)eFicheSource.Waybill;
                    _Parameters.TRCODE = _Auth.PurchWaybillType;
                    _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    _Parameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    _Parameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _Parameters.RootEnabled = _Auth.RootTracking;
                    _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                    _Parameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // A purchase waybill defaults to Input when its waybill type row is missing.
                    var way = gLDB.GetWaybillType(_Parameters.TRCODE);
                    if (way != null)
                        _Parameters.InputOutput = way.IOCODE;
                    else
                        _Parameters.InputOutput = (int)eFicheIO.Input;

                    eTempFiche Fiche = fLDB.isExistActiveFiche(_Parameters);
                    if (Fiche != null)
                    {
                        string customerInfo = " ( " + Fiche.CUSTOMERNAME + " ) ";
                        if (await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedActiveFicheMessage + customerInfo + Language.Fiche.lngFicheMessage.WaitActiveFicheMessage,
                                         Language.Fiche.lngFicheMessage.WaitActiveFiche, Language.Common.lngCommon.Cancel))
                        {
                            if (Fiche.LOGO_REC_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUpdatedFicheMessage, Language.Common.lngCommon.OK);
                                return;
                            }
                            else if (Fiche.COMMON_REFNO > 0)
                            {
                                stackMain.IsVisible = true;
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Fiche.lngFicheMessage.FoundedCommonFicheMessage);
                                return;
                            }
                            else
                            {

                                Fiche.STATUS = (int)eTempFicheStatus.Active;
                                fLDB.UpdateFiche(Fiche, out eOperationResult<eTempFiche> ticket);
                                if (ticket.IsSucceeded)
                                {
                                    await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetCustomerAddress(_Parameters.CustomerID, _Parameters.CustomerCode);
                    }

                    stackMain.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Opens the collection page for the customer after the working date and location checks.
        /// It builds no parameter object and leaves _Source unchanged.
        /// </summary>
        private async void Collection_Tapped(object sender, EventArgs e)
        {
            var dateOperationResult = new eOperationResult<bool>();
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }

            // Uses the card's first address, or null when the card has none or its list is null; a
            // null address lets isLocationCorrect pass without a GPS check.
            _customerAddress = _CardDetail.Address == null ? null : _CardDetail.Address.FirstOrDefault();
            if (!await isLocationCorrect())
            {
                sData.hideIndicator(indicator);
                return;
            }

            // The menu is hidden only while the collection page is being pushed; the await ends
            // when the push completes, not when the user leaves that page.
            stackMain.IsVisible = false;
            await Navigation.PushAsync(new CollectionMain(_CardDetail.CardDefination, 0), true);
            stackMain.IsVisible = true;
        }

        /// <summary>
        /// Starts a visit for the customer unless an uncompleted one already exists. Either the
        /// advanced or the plain visit store is checked, following UseAdvancedVisit from the
        /// general settings. An existing visit is announced and reopened instead of a new one being
        /// created.
        /// </summary>
        private async void Visit_Tapped(object sender, EventArgs e)
        {
            using (VisitLocalDB vLDB = new VisitLocalDB())
            {
                using (VisitAdvancedLocalDB vaLDB = new VisitAdvancedLocalDB())
                {
                    var dateOperationResult = new eOperationResult<bool>();
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }

                    if (_General.UseAdvancedVisit)
                    {
                        // The existing-visit lookups take no customer argument, and a visit they
                        // return is reopened as it is.
                        eAdvancedVisit existVizitAdvanced = vaLDB.isExistActiveAdvancedVisit();
                        if (existVizitAdvanced != null)
                        {
                            await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUncompletedVisitMessage, Language.Common.lngCommon.OK);
                            await Navigation.PushAsync(new AdvancedVisitPage(existVizitAdvanced, false), true);
                            return;
                        }
                    }
                    else
                    {
                        eVisit existVizit = vLDB.isExistActiveVisit();
                        if (existVizit != null)
                        {
                            await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.FoundedUncompletedVisitMessage, Language.Common.lngCommon.OK);
                            await Navigation.PushAsync(new VisitPage(existVizit, false), true);
                            return;
                        }
                    }


                    // _Source 3 routes the address result to SetVisitFiche, since the address code
                    // sends any non-zero value there.
                    _Source = 3;
                    _VisitParameters = new eVisitSP();
                    _VisitParameters.CustomerCode = _CardDetail.CardDefination.CODE;
                    _VisitParameters.CustomerID = _CardDetail.CardDefination.LOGICALREF;
                    // The new visit is requested as Active, and AddressID is added once an address
                    // has been resolved.
                    _VisitParameters.Status = (int)EVisitStatus.Active;
                    _VisitParameters.RootEnable = _Auth.RootTracking;
                    _VisitParameters.RootOrderEnable = _Auth.OrderRootTracking;
                    _VisitParameters.RootOrderNumber = _CardDetail.CardDefination.ROOT_ORDERNUMBER;

                    // Unlike the document handlers, this method does not hide the menu.
                    await GetCustomerAddress(_CardDetail.CardDefination.LOGICALREF, _CardDetail.CardDefination.CODE);
                }
            }
        }

        /// <summary>
        /// Creates the visit after the location check, through the advanced or the plain visit
        /// store per UseAdvancedVisit. It opens the matching page on success or shows the store's
        /// message on failure.
        /// </summary>
        private async void SetVisitFiche()
        {
            using (VisitLocalDB vLDB = new VisitLocalDB())
            {
                using (VisitAdvancedLocalDB vaLDB = new VisitAdvancedLocalDB())
                {
                    if (!await isLocationCorrect())
                    {
                        sData.hideIndicator(indicator);
                        return;
                    }

                    eOperationResult<eVisit> visitResult;
                    // Both stores return eOperationResult<eVisit>; for advanced visits ReturnData
                    // is read back as eAdvancedVisit below, and the as-cast gives null if it holds
                    // another type.
                    if (_General.UseAdvancedVisit)
                    {
                        visitResult = vaLDB.PrepareAdvancedVisit(_VisitParameters);
                    }
                    else
                    {
                        visitResult = vLDB.PrepareVisit(_VisitParameters);
                    }

                    if (visitResult.IsSucceeded)
                    {

                        if (_General.UseAdvancedVisit)
                        {

                            eAdvancedVisit visitAdv = visitResult.ReturnData as eAdvancedVisit;
                            await Task.Delay(50);
                            await Navigation.PushAsync(new AdvancedVisitPage(visitAdv, false), true);
                            // The indicator left showing by isLocationCorrect is hidden after the
                            // page is pushed.
                            sData.hideIndicator(indicator);
                        }
                        else
                        {
                            eVisit visit = visitResult.ReturnData as eVisit;
                            await Task.Delay(50);
                            await Navigation.PushAsync(new VisitPage(visit, false), true);
                            sData.hideIndicator(indicator);
                        }

                    }
                    else
                    {
                        // On failure the indicator is cleared before the message from the visit
                        // store is shown.
                        sData.hideIndicator(indicator);

                        await Task.Delay(50);
                        sData.ShortMessage(visitResult.Message);
                    }
                }
            }
        }
    }
}

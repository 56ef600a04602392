/*
 * A Xamarin.Forms page lists customer cards, filters and sorts them, and routes each tapped card
 * by _Source. Source 0 fills temp fiche parameters, with prepayment and average-expiry checks for
 * collection fiches. Source 3 builds visit parameters, source 1 opens the customer detail page,
 * and any other value opens the collection page. For sources 0 and 3, GetCustomerAddress picks an
 * address or opens the CustomerAddress popup, whose choice returns through the "customerAddress"
 * message subscribed in OnAppearing. Each path then passes the GPS distance check in
 * isLocationCorrect before SetTempFiche or SetVisitFiche. The fields _CustomerList,
 * _customerAddress, _Parameters and _VisitParameters carry state between these asynchronous steps.
 */
using PriroVik.Views.Camera;
using PriroVik.Views.Collection;
using PriroVik.Views.Customers.CustomerDetail;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Menu;
using PriroVik.EntityMain.User;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Settings;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Permissions = Xamarin.Essentials.Permissions;

namespace PriroVik.Views.Customers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerCardList : CustomControls.mContentPage
    {
        #region Global Variables

        /// <summary>
        /// Last list returned by customerCardList. Text filtering and re-sorting work on this
        /// cached copy without going back to the server. It stays null until a fetch returns.
        /// </summary>
        IList<PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination> _CustomerList;
        /// <summary>
        /// Address used for the current selection and the source of the coordinates read by
        /// isLocationCorrect. It is set from the popup message, from the fetched address list, from
        /// the first address of a card detail, or to an empty instance when the customer has no
        /// addresses.
        /// </summary>
        PriroVik.EntityMain.Customer.CARD.eCustomerAddress _customerAddress;
        string _CustomerCode = "";
        int _CustomerID;
        int _Source;
        /// <summary>
        /// Copied from the tapped card and written into fiche, visit or detail data. OnDisappearing
        /// resets it to 0.
        /// </summary>
        int RootOrderNumber = 0;
        /// <summary>
        /// The tapped card's ADDRESS_ID. When it is above 0 and the customer has several addresses,
        /// it picks the matching address directly instead of opening the popup.
        /// </summary>
        int _AddressID = 0;
        /// <summary>
        /// Parameters for a temp fiche, filled on each source 0 selection. The constructor replaces
        /// null with a new instance so those writes never hit null.
        /// </summary>
        Model.lorlarixProcess.Fiche.eTempFicheParameters _Parameters;
        /// <summary>
        /// Created anew on each source 3 selection. The source 3 address message writes its
        /// AddressID, so the object must already exist when the popup's choice arrives.
        /// </summary>
        Model.Visit.eVisitSP _VisitParameters;
        eAuthorization _Auth;
        eGeneralSettings _General;

        #endregion

        #region Events

        public CustomerCardList(int Source, Model.lorlarixProcess.Fiche.eTempFicheParameters Parameters)
        {
            // Authorization and general settings are read once here. Later changes to the active
            // user's settings are not seen by this page instance.
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;

            _Source = Source;
            _Parameters = Parameters;

            // The toolbar icon opens the sort menu in OrderByCustomerListMenu.
            ToolbarItems.Add(new ToolbarItem("", "HamburgerMenu.png", () => { OrderByCustomerListMenu(); }, ToolbarItemOrder.Primary));

            // A null argument is replaced so the source 0 path can always assign CustomerID,
            // AddressID and the other fields.
            if (_Parameters is null)
            {
                _Parameters = new Model.lorlarixProcess.Fiche.eTempFicheParameters();
            }

            this.InitializeComponent();

            this.Title = lngCustomer.CardList;

            // The new-customer button is shown only when the user may open customer cards.
            btnNewCustomer.IsVisible = _Auth.OpenCustomerCard;

            // In barcode-only mode the manual search controls are disabled. Because
            // GetCustomerList skips the fetch for a blank code in this mode, the list then fills
            // only from scans.
            if (_Auth.CustomerSelectionByBarcode)
            {
                btnSearch.IsEnabled = false;
                txtSearchBar.IsEnabled = false;
            }

            // Initial load using the search box's current text. In barcode-only mode a blank box
            // means nothing is fetched and the count shows 0.
            GetCustomerList(txtSearchBar.Text);
        }

        /// <summary>
        /// Shows four sort choices and maps the chosen one to CustomerOrderBy: 0 code ascending, 1
        /// code descending, 2 name ascending, 3 name descending. It saves the setting with
        /// LoginManager.Insert and replaces Helper.sData.LocalDb only when Insert returns more than
        /// 0. It then re-sorts the cached list. Any exception ends the method without a message.
        /// </summary>
        private async void OrderByCustomerListMenu()
        {
            try
            {
                #region Language
                string SortByCodeAsc = lngCommon.SortByCodeAsc;
                string SortByCodeDesc = lngCommon.SortByCodeDesc;
                string SortByNameAsc = lngCommon.SortByNameAsc;
                string SortByNameDesc = lngCommon.SortByNameDesc;
                #endregion

                string action = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, SortByCodeAsc, SortByCodeDesc, SortByNameAsc, SortByNameDesc);
                // Choosing Cancel skips both saving and re-sorting.
                if (action != lngCommon.Cancel)
                {
                    using (SQLiteManager.LoginManager lm = new SQLiteManager.LoginManager())
                    {
                        try
                        {
                            Model.LocalDB.LoginSettings d = Helper.sData.LocalDb;
                            if (d != null)
                            {
                                if (action == SortByCodeAsc)
                                {
                                    d.CustomerOrderBy = 0;
                                }
                                else if (action == SortByCodeDesc)
                                {
                                    d.CustomerOrderBy = 1;
                                }
                                else if (action == SortByNameAsc)
                                {
                                    d.CustomerOrderBy = 2;
                                }
                                else if (action == SortByNameDesc)
                                {
                                    d.CustomerOrderBy = 3;
                                }

                                int OK = lm.Insert(d);
                                if (OK > 0)
                                {
                                    Helper.sData.LocalDb = d;
                                }
                                else
                                {
                                    await DisplayAlert(lngCommon.Error, lngCommon.OperationErrorMessage, lngCommon.OK);
                                }
                            }

                            // The cached list is re-sorted after the save attempt whatever its
                            // result, using the CustomerOrderBy value held at that point.
                            if (_CustomerList != null)
                            {
                                OrderByCustomerList(_CustomerList.ToList());
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Binds a list to lstCustomerCard. With RootTracking the list is bound in the order given
        /// and the sort setting is ignored. Otherwise it is sorted by the stored CustomerOrderBy.
        /// When Helper.sData.LocalDb is null, nothing is bound.
        /// </summary>
        private void OrderByCustomerList(List<PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination> list)
        {
            if (_Auth.RootTracking)
            {
                lstCustomerCard.BindingContext = list;
                return;
            }

            if (Helper.sData.LocalDb != null)
            {
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        // Any value outside 0 to 3 leaves the order as given. For example, with 0
                        // the codes "C2","C1" become "C1","C2"; with 3 the names "Ann","Bob"
                        // become "Bob","Ann".
                        switch (Helper.sData.LocalDb.CustomerOrderBy)
                        {
                            case 0:
                                list = list.OrderBy(z => z.CODE).ToList();
                                break;
                            case 1:
                                list = list.OrderByDescending(z => z.CODE).ToList();
                                break;
                            case 2:
                                list = list.OrderBy(z => z.DEFINITION_).ToList();
                                break;
                            case 3:
                                list = list.OrderByDescending(z => z.DEFINITION_).ToList();
                                break;
                        }
                    }
                }
                lstCustomerCard.BindingContext = list;
            }
        }

        /// <summary>
        /// Each appearance re-enables the list and subscribes the scanner and address messages.
        /// OnDisappearing removes these subscriptions, so the handlers run only between appearing
        /// and disappearing. The cached list is then re-sorted so a changed sort setting applies on
        /// return.
        /// </summary>
        protected override void OnAppearing()
        {
            lstCustomerCard.IsEnabled = true;

            eUser kullanici = Helper.sData.ActiveUser;

            MessagingCenter.Subscribe<CameraPage, string>(this, "scannerSerialKey", (page, _Barcode) =>
            {
                if (!string.IsNullOrWhiteSpace(_Barcode))
                {
                    // Setting Text fires txtSearchBar_TextChanged, which filters the old cached
                    // list by the barcode. GetCustomerList is not awaited, so the box is cleared,
                    // and the filter reset, before the fetch by barcode finishes and rebinds the
                    // list.
                    txtSearchBar.Text = _Barcode;
                    GetCustomerList(_Barcode);
                    txtSearchBar.Text = "";
                }
            });

            MessagingCenter.Subscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing", (page, _Barcode) =>
            {
                if (!string.IsNullOrWhiteSpace(_Barcode))
                {
                    txtSearchBar.Text = _Barcode;
                    GetCustomerList(_Barcode);
                    txtSearchBar.Text = "";
                }
            });

            #region Sales - Purchase
            // For sales and purchase, a chosen address sets the fiche AddressID and continues to
            // SetTempFiche. A null address means the popup closed without a choice, and only the
            // list is restored.
            if (_Source == 0)
            {
                MessagingCenter.Subscribe<CustomerAddress, PriroVik.EntityMain.Customer.CARD.eCustomerAddress>(this, "customerAddress", (page, address) =>
                {
                    if (address != null)
                    {
                        _customerAddress = address;
                        _Parameters.AddressID = _customerAddress.LOGICALREF;

                        SetTempFiche();
                        Helper.sData.hideIndicator(indicator);
                    }
                    else
                    {
                        ListEnable();
                    }
                });
            }
            #endregion

            else if (_Source == 3)
            {
                // The same continuation for visits. _VisitParameters was created in
                // lstCustomerCard_ItemSelected before the popup opened.
                MessagingCenter.Subscribe<CustomerAddress, PriroVik.EntityMain.Customer.CARD.eCustomerAddress>(this, "customerAddress", (page, address) =>
                {
                    if (address is not null)
                    {
                        Helper.sData.showIndicator(indicator);
                        _customerAddress = address;
                        _VisitParameters.AddressID = _customerAddress.LOGICALREF;

                        SetVisitFiche();
                    }
                    else
                    {
                        ListEnable();
                    }
                });
            }

            Helper.sData.hideIndicator(indicator);

            // An empty or null cache is skipped, so the current binding is kept.
            if (_CustomerList != null)
            {
                if (_CustomerList.Count > 0)
                {
                    List<PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination> ls = _CustomerList.ToList();
                    OrderByCustomerList(ls);
                }
            }
        }

        /// <summary>
        /// Clears the per-selection root order and preset address and restores the list, so a later
        /// return starts from a usable list.
        /// </summary>
        protected override void OnDisappearing()
        {
            RootOrderNumber = 0;
            _AddressID = 0;
            ListEnable();

            MessagingCenter.Unsubscribe<CameraPage, string>(this, "scannerSerialKey");
            MessagingCenter.Unsubscribe<ZXingCamera, string>(this, "scannerSerialKeyZXing");
            MessagingCenter.Unsubscribe<CustomerAddress, PriroVik.EntityMain.Customer.CARD.eCustomerAddress>(this, "customerAddress");
            base.OnDisappearing();
        }

        /// <summary>
        /// Copies the tapped card's fields into the page state and hides the list so no second tap
        /// starts while the async checks run. It then branches on _Source.
        /// </summary>
        private async void lstCustomerCard_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            Helper.sData.showIndicator(indicator);
            // ListEnable sets SelectedItem to null, which raises this event again. That second
            // pass fails this type test, and ListEnable hides the indicator after its delay.
            if (lstCustomerCard.SelectedItem is PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination _CustomerCardDetail)
            {
                ListDisable();
                RootOrderNumber = _CustomerCardDetail.ROOT_ORDERNUMBER;
                _AddressID = _CustomerCardDetail.ADDRESS_ID;
                _CustomerCode = _CustomerCardDetail.CODE;
                _CustomerID = _CustomerCardDetail.LOGICALREF;

                #region Sales - Purchase
                if (_Source == 0 || _Source == 3)
                {
                    if (_Source == 0)
                    {
                        _Parameters.CustomerID = _CustomerID;
                        _Parameters.CustomerCode = _CustomerCode;
                        _Parameters.RootEnabled = _Auth.RootTracking;
                        _Parameters.RootOrderEnabled = _Auth.OrderRootTracking;
                        _Parameters.RootOrderNumber = RootOrderNumber;

                        // Prepayment and average-expiry checks apply only when the fiche category
                        // is Collection.
                        if (_Parameters.InputOutput == (int)eFicheCategory.Collection)
                        {
                            if (_General.EnablePrepaidSales)
                            {
                                // When prepayment must be checked online, a missing server
                                // connection ends the selection with a message.
                                if (_General.PrepaymentUseOnline)
                                {
                                    if (!await Helper.sData.isServerConnected())
                                    {
                                        ListEnable();
                                        Helper.sData.LongMessage(lngFicheMessage.PrepaymantOnlyOnlineConnection);
                                        return;
                                    }
                                }

                                using (wCustomerManager wcu = new wCustomerManager())
                                {
                                    // ReturnData is turned into JSON text and deserialized into a
                                    // prepayment record. When ReturnData is null, the prepayment
                                    // fields stay as they were and the flow goes on.
                                    var res = await wcu.CustomerPrePayment(_Parameters.CustomerID);
                                    if (res.ReturnData is not null)
                                    {
                                        PriroVik.EntityMain.Customer.CARD.eCustomerPrepayment _prepayment = Newtonsoft.Json.JsonConvert.DeserializeObject<PriroVik.EntityMain.Customer.CARD.eCustomerPrepayment>(res.ReturnData.ToString());

                                        // A failed call shows the server message and ends the
                                        // selection.
                                        if (!res.IsSucceeded)
                                        {
                                            await DisplayAlert(lngCommon.Error, res.Message, lngCommon.OK);

                                            ListEnable();
                                            return;
                                        }

                                        if (_prepayment is not null)
                                        {
                                            if (_prepayment.IsActive)
                                            {
                                                if (_prepayment.IsDefinedPrepayment)
                                                {
                                                    // A warning from the server lets the user continue
                                                    // or cancel. Cancelling ends the selection.
                                                    if (res.IsWarning)
                                                    {
                                                        bool answer = await DisplayAlert(lngCommon.Warning, res.Message + "\n " + lngCommon.Continue + " ?", lngCommon.Continue, lngCommon.Cancel);
                                                        if (!answer)
                                                        {
                                                            ListEnable();
                                                            return;
                                                        }
                                                    }

                                                    // Only an active prepayment that is defined is
                                                    // copied into the parameters with PrePaymentActive
                                                    // set. Every branch re-shows the list, and
                                                    // GetCustomerAddress hides it again later.
                                                    _Parameters.PrePaymentTotal = _prepayment.Total;
                                                    _Parameters.PrePaymentRemained = _prepayment.RemainedTotal;
                                                    _Parameters.PrePaymentActive = true;
                                                    ListEnable();
                                                }
                                                else
                                                {
                                                    ListEnable();
                                                }
                                            }
                                            else
                                            {
                                                ListEnable();
                                            }
                                        }
                                        else
                                        {
                                            ListEnable();
                                        }
                                    }
                                }
                            }


                            // Any mode other than NoChecking needs a server connection.
                            // isAvgExpiryCorrect then decides whether the selection may go on.
                            // When the card detail is null, the check is skipped.
                            if (_Auth.AvgExpiryForFiche != (int)eAvgExpiryForFiche.NoChecking)
                            {
                                if (!await Helper.sData.isServerConnected())
                                {
                                    ListEnable();
                                    await DisplayAlert(lngCommon.Error, lngCommon.ServerConnectionRequiredMessage, lngCommon.OK);
                                    return;
                                }
                                using (wCustomerManager wcu = new wCustomerManager())
                                {
                                    PriroVik.EntityMain.Customer.CARD.eCustomerCard _des = await wcu.customerCardDetail(_CustomerID, _CustomerCode);
                                    if (_des is not null)
                                    {
                                        if (!await wcu.isAvgExpiryCorrect(_des, _Auth, this, indicator))
                                        {
                                            ListEnable();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (_Source == 3)
                    {
                        // A fresh visit record with Status 0 and the card's root settings,
                        // replaced on every source 3 selection.
                        _VisitParameters = new Model.Visit.eVisitSP();
                        _VisitParameters.CustomerCode = _CustomerCode;
                        _VisitParameters.CustomerID = _CustomerID;
                        _VisitParameters.Status = 0;
                        _VisitParameters.RootEnable = _Auth.RootTracking;
                        _VisitParameters.RootOrderEnable = _Auth.OrderRootTracking;
                        _VisitParameters.RootOrderNumber = RootOrderNumber;
                    }
                    // For both sources this either continues straight to SetTempFiche or
                    // SetVisitFiche, or opens the address popup. In the popup case the flow
                    // resumes in the "customerAddress" handler.
                    await GetCustomerAddress(_CustomerID, _CustomerCode);
                    // The indicator stays on while the popup is open. The source 0 message handler
                    // hides it after SetTempFiche starts.
                    Helper.sData.showIndicator(indicator);
                }
                #endregion
                else if (_Source == 1)
                {
                    // Source 1 only opens the customer detail page.
                    CustomerCardDetail();
                }
                else
                {
                    using (wCustomerManager wcu = new wCustomerManager())
                    {
                        PriroVik.EntityMain.Customer.CARD.eCustomerCard _detail = await wcu.customerCardDetail(_CustomerID, _CustomerCode);

                        if (_detail is not null)
                        {
                            // The first address of the card detail, or null, supplies the
                            // coordinates for the GPS check. With a null address,
                            // isLocationCorrect returns true.
                            _customerAddress = (_detail.Address == null) ? null : _detail.Address.FirstOrDefault();

                            if (!await isLocationCorrect())
                            {
                                ListEnable();
                                return;
                            }

                            // The root order number of the tapped row is copied onto the detail
                            // before the collection page opens.
                            _detail.CardDefination.ROOT_ORDERNUMBER = RootOrderNumber;
                            await Navigation.PushAsync(new CollectionMain(_detail.CardDefination), true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection so the same row can be tapped again, then after 50 ms hides the
        /// indicator and shows the list. Callers do not wait for it, so code after a call runs
        /// before the list returns.
        /// </summary>
        private async void ListEnable()
        {
            lstCustomerCard.SelectedItem = null;
            await Task.Delay(50);

            Helper.sData.hideIndicator(indicator);
            lstCustomerCard.IsEnabled = true;
            lstCustomerCard.IsVisible = true;
        }

        /// <summary>
        /// Hiding and disabling the list is the guard against taps while a selection is being
        /// processed.
        /// </summary>
        private void ListDisable()
        {
            lstCustomerCard.IsEnabled = false;
            lstCustomerCard.IsVisible = false;
        }

        /// <summary>
        /// Loads the card detail and opens pageCustomerDetail with the tapped row's root order
        /// number. When no detail comes back, it restores the list and shows a short message that
        /// ends with the code in brackets, for example "[ C001 ]".
        /// </summary>
        private async void CustomerCardDetail()
        {
            using (wCustomerManager wcu = new wCustomerManager())
            {
                PriroVik.EntityMain.Customer.CARD.eCustomerCard cardDetail = await wcu.customerCardDetail(_CustomerID, _CustomerCode);
                if (cardDetail is not null)
                {
                    cardDetail.CardDefination.ROOT_ORDERNUMBER = RootOrderNumber;
                    await Navigation.PushAsync(new pageCustomerDetail(cardDetail), true);
                }
                else
                {
                    ListEnable();
                    await Task.Delay(50);
                    Helper.sData.ShortMessage(lngCustomerMessage.DetailNotFound + "[ " + _CustomerCode + " ]");
                    return;
                }
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// Unlike typing, which filters the cache, the button fetches again from the server with
        /// the box text.
        /// </summary>
        private void btnSearch_Clicked(object sender, EventArgs e)
        {
            GetCustomerList(txtSearchBar.Text);
        }

        /// <summary>
        /// Filters the cached list in memory on every keystroke. A card matches when CODE,
        /// DEFINITION_, INCHARGE or SPECODE contains the text in lower case, in upper case or as
        /// typed. For example, "ab" matches CODE "XAB1" through the upper-case test. Blank text
        /// shows the whole cache. With a null or empty cache, neither the list nor the count
        /// changes.
        /// </summary>
        private void txtSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_CustomerList is not null)
            {
                if (_CustomerList.Count > 0)
                {
                    IList<PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination> _customerCards = _CustomerList;
                    if (!string.IsNullOrWhiteSpace(txtSearchBar.Text))
                    {
                        var SearchText = txtSearchBar.Text;
                        _customerCards = _customerCards.Where(c =>
                                   c.CODE.ToLower().Contains(SearchText.ToLower())
                                   || c.DEFINITION_.ToLower().Contains(SearchText.ToLower())
                                   || c.INCHARGE.ToLower().Contains(SearchText.ToLower())
                                   || c.SPECODE.ToString().Contains(SearchText.ToLower())
                                   || c.CODE.ToUpper().Contains(SearchText.ToUpper())
                                   || c.DEFINITION_.ToUpper().Contains(SearchText.ToUpper())
                                   || c.INCHARGE.ToUpper().Contains(SearchText.ToUpper())
                                   || c.SPECODE.ToString().Contains(SearchText.ToUpper())
                                   || c.CODE.Contains(SearchText)
                                   || c.DEFINITION_.Contains(SearchText)
                                   || c.INCHARGE.Contains(SearchText)
                                   || c.SPECODE.ToString().Contains(SearchText)
                             ).ToList();
                    }

                    if (_customerCards is not null)
                    {
                        OrderByCustomerList(_customerCards.ToList());
                    }
                    // The count shows the filtered number, for example 3 matches gives Total, then
                    // "3", then the lower-cased Records text.
                    lblCustomerCount.Text = lngCommon.Total + " " + _customerCards.Count.ToString() + " " + lngCommon.Records.ToLower();
                }
            }
        }
        /// <summary>
        /// Fetches cards for Code and replaces the cache, then sorts, binds and updates the count.
        /// In barcode-only mode a blank Code skips the fetch, so the previous cache is shown again.
        /// A null result clears the binding and shows 0. It always ends by restoring the list.
        /// </summary>
        private async void GetCustomerList(string Code)
        {
            using (wCustomerManager wc = new wCustomerManager())
            {
                lblCustomerCount.IsVisible = false;
                Helper.sData.showIndicator(indicator);

                if (_Auth.CustomerSelectionByBarcode)
                {
                    if (!string.IsNullOrWhiteSpace(Code))
                    {
                        _CustomerList = await wc.customerCardList(Code);
                    }
                }
                else
                {
                    _CustomerList = await wc.customerCardList(Code);
                }

                if (_CustomerList is not null)
                {
                    if (_CustomerList.Count > 0)
                    {
                        OrderByCustomerList(_CustomerList.ToList());
                        // For example, 12 cards shows Total, then "12", then the lower-cased
                        // Records text.
                        lblCustomerCount.Text = lngCommon.Total + " " + _CustomerList.Count.ToString() + " " + lngCommon.Records.ToLower();
                    }
                    else
                    {
                        OrderByCustomerList(_CustomerList.ToList());
                        lblCustomerCount.Text = lngCommon.Total + " " + 0.ToString() + " " + lngCommon.Records.ToLower();
                    }

                }
                else
                {
                    lstCustomerCard.BindingContext = null;
                    lblCustomerCount.Text = lngCommon.Total + " " + 0.ToString() + " " + lngCommon.Records.ToLower();
                }

                lblCustomerCount.IsVisible = true;

                Helper.sData.hideIndicator(indicator);
                ListEnable();
            }
        }

        /// <summary>
        /// Fetches the customer's addresses and chooses how to continue for source 0 or 3. No
        /// addresses gives an empty address with AddressID 0, and the flow goes on. One address is
        /// used directly. With several addresses and a preset _AddressID, the address whose
        /// LOGICALREF matches is used, or an error is shown when none matches. Without a preset,
        /// the popup opens. For example, 3 addresses and ADDRESS_ID 17 selects the address with
        /// LOGICALREF 17.
        /// </summary>
        private async Task GetCustomerAddress(int CustomerID, string CustomerCode)
        {
            ListDisable();

            _CustomerCode = CustomerCode;
            _CustomerID = CustomerID;
            IList<PriroVik.EntityMain.Customer.CARD.eCustomerAddress> _addressList;

            using (wCustomerManager wcu = new wCustomerManager())
            {
                _addressList = await wcu.customerAddressList(CustomerID, CustomerCode);

                #region Sales - Purchase
                if (_Source == 0)
                {
                    if (_addressList is not null && _addressList.Count > 0)
                    {
                        if (_addressList.Count > 1)
                        {
                            if (_AddressID > 0)
                            {
                                _customerAddress = _addressList.FirstOrDefault(s => s.LOGICALREF == _AddressID);

                                if (_customerAddress is null)
                                {
                                    ListEnable();
                                    await DisplayAlert(lngCommon.Error, lngCustomerMessage.AddressNotFound, lngCommon.OK);
                                    return;
                                }

                                _Parameters.AddressID = _customerAddress.LOGICALREF;

                                SetTempFiche();
                            }
                            else
                            {
                                await Task.Delay(50);
                                // The flow continues in the "customerAddress" handler from
                                // OnAppearing once the popup sends its choice, or null.
                                await Navigation.PushPopupAsync(new CustomerAddress(_addressList), true);
                            }
                        }
                        else
                        {
                            _customerAddress = _addressList[0];
                            _Parameters.AddressID = _customerAddress.LOGICALREF;
                            SetTempFiche();
                        }
                    }
                    else
                    {
                        _customerAddress = new PriroVik.EntityMain.Customer.CARD.eCustomerAddress();
                        _Parameters.AddressID = 0;

                        SetTempFiche();
                    }
                }
                #endregion
                else if (_Source == 3)
                {
                    // The same address rules as source 0, but the result goes into the visit
                    // parameters and on to SetVisitFiche.
                    if (_addressList is not null && _addressList.Count > 0)
                    {
                        if (_addressList.Count > 1)
                        {
                            if (_AddressID > 0)
                            {
                                _customerAddress = _addressList.FirstOrDefault(s => s.LOGICALREF == _AddressID);

                                if (_customerAddress is null)
                                {
                                    ListEnable();
                                    await DisplayAlert(lngCommon.Error, lngCustomerMessage.AddressNotFound, lngCommon.OK);
                                    return;
                                }

                                _VisitParameters.AddressID = _customerAddress.LOGICALREF;
                                SetVisitFiche();
                            }
                            else
                            {
                                await Task.Delay(50);
                                await Navigation.PushPopupAsync(new CustomerAddress(_addressList), true);
                            }
                        }
                        else
                        {
                            _customerAddress = _addressList[0];
                            _VisitParameters.AddressID = _customerAddress.LOGICALREF;
                            SetVisitFiche();
                        }
                    }
                    else
                    {
                        _customerAddress = new PriroVik.EntityMain.Customer.CARD.eCustomerAddress();
                        _VisitParameters.AddressID = 0;

                        SetVisitFiche();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the GPS check, then hands navigation, the indicator and the filled parameters to
        /// wFicheManager.SetTempFiche. A failed check restores the list and stops there.
        /// </summary>
        private async void SetTempFiche()
        {
            using (wFicheManager wfi = new wFicheManager())
            {
                ListDisable();

                if (!await isLocationCorrect())
                {
                    ListEnable();
                    Helper.sData.hideIndicator(indicator);
                    return;
                }

                wfi.SetTempFiche(Navigation, indicator, _Parameters);
            }
        }

        /// <summary>
        /// Returns true when GPS is not required or no address is set. Otherwise the address needs
        /// both coordinates, parsed with Helper.sData.numberFormat. The distance from
        /// CalculateGPSInfo, in kilometres, is turned into metres and must be below
        /// _Auth.GPSDistance. For example, with a limit of 300, 0.25 km gives 250 and passes, while
        /// 0.35 km gives 350 and is rejected.
        /// </summary>
        private async Task<bool> isLocationCorrect()
        {
            if (_Auth.GPSInfoRequired)
            {
                await Task.Delay(50);
                Helper.sData.showIndicator(indicator);
                if (_customerAddress is not null)
                {
                    try
                    {
                        double _Distance = 0;

                        if (string.IsNullOrWhiteSpace(_customerAddress.LATITUTE) || string.IsNullOrWhiteSpace(_customerAddress.LONGITUDE))
                        {
                            Helper.sData.ShortMessage(lngCustomerMessage.LocationNotDefined);
                            return false;
                        }

                        double _Latitute = Convert.ToDouble(_customerAddress.LATITUTE, Helper.sData.numberFormat);
                        // Despite its name, _Distance holds the longitude here.
                        _Distance = Convert.ToDouble(_customerAddress.LONGITUDE, Helper.sData.numberFormat);

                        Xamarin.Essentials.Location _customerPosition = new Xamarin.Essentials.Location(_Latitute, _Distance);
                        double _dis = 0;
                        _dis = await CalculateGPSInfo(_customerPosition);
                        // -1 is the value CalculateGPSInfo returns when permission is refused or
                        // no device location can be found.
                        if (_dis == -1)
                        {
                            Helper.sData.hideIndicator(indicator);
                            Helper.sData.ShortMessage(lngCustomerMessage.LocationNotDefined);
                            return false;
                        }

                        // A distance equal to the limit is rejected as well.
                        _dis = _dis * 1000;
                        if (_dis >= _Auth.GPSDistance)
                        {
                            Helper.sData.hideIndicator(indicator);
                            await DisplayAlert(lngCommon.Error, lngCustomerMessage.AwayCustomerLocation, lngCommon.OK);
                            return false;
                        }

                    }
                    catch (Exception _ex)
                    {
                        Helper.sData.hideIndicator(indicator);
                        // A parse failure, for example a coordinate not written in the expected
                        // number format, shows the exception text and returns false.
                        Helper.sData.ShortMessage("Convert error ( " + _ex.ToString() + " )");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Needs the location-when-in-use permission and a current device fix. It returns the
        /// distance from that fix to the customer in kilometres, or -1 on refusal, on a null fix or
        /// on any exception.
        /// </summary>
        private async Task<double> CalculateGPSInfo(Xamarin.Essentials.Location customerPosition)
        {
            try
            {
                PermissionStatus _l = await Helper.CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                if (_l != PermissionStatus.Granted)
                {
                    return -1;
                }

                await Task.Delay(50);
                Helper.sData.showIndicator(indicator);
                await Task.Delay(50);

                Xamarin.Essentials.Location _location = await Helper.LocationInfo.GetLocation();
                if (_location is null)
                {
                    Helper.sData.ShortMessage(lngCustomerMessage.LocationNotFound);
                    return -1;
                }

                // Only latitude and longitude of the device fix are copied into the new Location
                // used for the distance.
                return Xamarin.Essentials.Location.CalculateDistance(new Xamarin.Essentials.Location(_location.Latitude, _location.Longitude), customerPosition, DistanceUnits.Kilometers);
            }
            catch (Exception)
            {
                Helper.sData.ShortMessage(lngCustomerMessage.LocationNotFound);
                return -1;
            }
        }

        /// <summary>
        /// Opens both local visit stores, runs the GPS check, then prepares the visit with the
        /// advanced or the basic store according to UseAdvancedVisit. On success it opens the
        /// matching visit page, passing false as the second argument. On failure it restores the
        /// list and shows the result message.
        /// </summary>
        private async void SetVisitFiche()
        {
            using (SQLiteManager.Visit.VisitLocalDB vl = new SQLiteManager.Visit.VisitLocalDB())
            {
                using (SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB val = new SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB())
                {
                    Helper.sData.showIndicator(indicator);
                    ListDisable();

                    if (!await isLocationCorrect())
                    {
                        ListEnable();
                        Helper.sData.hideIndicator(indicator);
                        return;
                    }

                    Model.eOperationResult<Model.Visit.eVisit> visitResult;
                    if (_General.UseAdvancedVisit)
                    {
                        visitResult = val.PrepareAdvancedVisit(_VisitParameters);
                    }
                    else
                    {
                        visitResult = vl.PrepareVisit(_VisitParameters);
                    }

                    if (visitResult.IsSucceeded)
                    {
                        if (_General.UseAdvancedVisit)
                        {
                            // ReturnData is cast with as, so a value of another type reaches
                            // AdvancedVisitPage as null.
                            Model.Visit_Advanced.eAdvancedVisit visit_Advanced = visitResult.ReturnData as Model.Visit_Advanced.eAdvancedVisit;
                            await Task.Delay(50);
                            await Navigation.PushAsync(new Visit_Advanced.AdvancedVisitPage(visit_Advanced, false), true);
                        }
                        else
                        {
                            Model.Visit.eVisit visit = visitResult.ReturnData as Model.Visit.eVisit;
                            await Task.Delay(50);
                            await Navigation.PushAsync(new Visit.VisitPage(visit, false), true);
                        }
                    }
                    else
                    {
                        ListEnable();
                        await Task.Delay(50);
                        Helper.sData.hideIndicator(indicator);
                        Helper.sData.ShortMessage(visitResult.Message);
                        return;
                    }
                    Helper.sData.hideIndicator(indicator);
                }
            }
        }

        private async void btnNewCustomerClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NewCustomer(), true);
        }

        /// <summary>
        /// Needs camera permission and saved printer settings, which hold the camera choice.
        /// UseOtherCamera opens ZXingCamera, otherwise CameraPage opens. Scan results from either
        /// page come back through the subscriptions made in OnAppearing.
        /// </summary>
        private async void TapCamera_Tapped(object sender, EventArgs e)
        {
            await Task.Delay(10);
            Helper.sData.showIndicator(indicator);

            PermissionStatus _s = await Helper.CheckPermission.Check(new Permissions.Camera());
            if (_s != PermissionStatus.Granted)
            {
                Helper.sData.hideIndicator(indicator);
                return;
            }

            using (SQLiteManager.Login.PrinterManager pm = new SQLiteManager.Login.PrinterManager())
            {
                Model.LocalDB.PrinterSettings _ps = pm.Get();

                if (_ps is null)
                {
                    Helper.sData.hideIndicator(indicator);
                    await DisplayAlert(lngCommon.Error, lngSettingsMessage.CameraSettingsNotFound, lngCommon.OK);
                    return;
                }

                if (_ps.UseOtherCamera)
                {
                    Helper.sData.hideIndicator(indicator);
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new ZXingCamera(), true);
                }
                else
                {
                    Helper.sData.hideIndicator(indicator);
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new CameraPage(), true);
                }
            }
        }

        /// <summary>
        /// GetCustomerList is not awaited, so the pull-to-refresh spinner stops at once while the
        /// page indicator covers the fetch.
        /// </summary>
        private void lstCustomerCard_Refreshing(object sender, EventArgs e)
        {
            GetCustomerList(txtSearchBar.Text);
            lstCustomerCard.IsRefreshing = false;
        }

        /// <summary>
        /// Hands the near-customers action to the menu manager with this page's Navigation.
        /// </summary>
        private void TapLocation_Tapped(object sender, EventArgs e)
        {
            using (wMenuManager wm = new wMenuManager())
            {
                wm.NearCustomers_OnClick(Navigation);
            }
        }

        #endregion

        /// <summary>
        /// For each cell that appears, the custom area label and its container are shown only when
        /// the card's CUSTOM_AREA has text. Nothing here hides them for cards without it.
        /// </summary>
        private void viewCustomerCardList_Appearing(object sender, EventArgs e)
        {
            ViewCell viewCell = (ViewCell)sender;
            if (viewCell.BindingContext is PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination card && !string.IsNullOrWhiteSpace(card.CUSTOM_AREA))
            {
                viewCell.FindByName<Label>("lblCustomArea").Text = card.CUSTOM_AREA;
                viewCell.FindByName<StackLayout>("stackCustomArea").IsVisible = true;
            }
        }
    }
}

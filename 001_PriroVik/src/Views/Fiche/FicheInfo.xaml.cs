/*
 * Shows the header details of a temporary fiche and lets the user change its customer, its
 * shipping address and its prepayment figures. The page binds to the fiche passed in. The customer
 * and address popups send their choice back through MessagingCenter, and the handlers then call
 * ChangeCustomerInfo or SetAddress. Each change reloads the fiche from FicheLocalDB by SOURCE and
 * ID, overwrites some fields, saves it with UpdateFiche and rebinds the page. The two message
 * subscriptions exist only between OnAppearing and OnDisappearing, so choices are handled only
 * while this page is showing.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Worker.Fiche;
using MobileLanguages;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;

using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using eFiche = PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.Views.Report;
using PriroVik.Worker.Customer;
using PriroVik.EntityMain.Customer.CARD;

using PriroVik.EntityMain.User;
using PriroVik.CustomControls;
using PriroVik.Views.Customers;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FicheInfo : mContentPage
    {
        /// <summary>
        /// The fiche shown on the page. The change handlers replace it with the copy reloaded from
        /// the local database, so after any edit it holds the saved record rather than the
        /// constructor argument.
        /// </summary>
        private eFiche.eTempFiche _TempFiche;
        /// <summary>
        /// When false, tapping the customer code does nothing, so the customer can be changed only
        /// when the page was opened with this flag set.
        /// </summary>
        private bool _FromFiche;
        eGeneralSettings _General;
        /// <summary>
        /// The fields are assigned before InitializeComponent, but the label texts can only be set
        /// after it, because the named labels are created there.
        /// </summary>
        public FicheInfo(eFiche.eTempFiche TempFiche, bool FromFiche)
        {
            _General = sData.ActiveUser.GeneralSettings;
            _TempFiche = TempFiche;
            _FromFiche = FromFiche;
            InitializeComponent();
            this.Title = Language.Fiche.lngFiche.DocumentInfo;
            this.IconImageSource = "infoFiche.png";

            BindingContext = _TempFiche;
            lblPrepaymentLabel.Text = Language.Fiche.lngFiche.Prepayment.ToUpper() + " / " + Language.Report.lngReport.Remaining.ToUpper();
            // The label shows total and remaining prepayment, each formatted with the string from
            // sData.TotalDecimal(), joined by a slash. frmPrepayment_Tapped rebuilds the label the
            // same way after a refresh.
            lblPrePaymentTotal.Text = _TempFiche.PREPAYMENT_TOTAL.ToString(sData.TotalDecimal()) + "  /  " + _TempFiche.PREPAYMENT_REMAINED.ToString(sData.TotalDecimal());
        }



        protected override void OnAppearing()
        {
            // popCustomerCard publishes the chosen eCustomerCard under "popCustomer". A null
            // payload is ignored, so closing the popup without a choice leaves the fiche as it
            // was.
            MessagingCenter.Subscribe<popCustomerCard, eCustomerCard>(this, "popCustomer", (page, customer) =>
            {
                if (customer != null)
                {
                    ChangeCustomerInfo(customer);
                }

            });

            // CustomerAddress publishes the chosen address under "customerAddress", and a non-null
            // payload is written into the fiche by SetAddress.
            MessagingCenter.Subscribe<CustomerAddress, eCustomerAddress>(this, "customerAddress", (page, address) =>
             {
                 if (address != null)
                 {
                     SetAddress(address);
                 }
             });
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Both subscriptions are removed when the page is hidden, so messages sent while
            // another page is on top do not change this fiche.
            MessagingCenter.Unsubscribe<popCustomerCard, eCustomerCard>(this, "popCustomer");
            MessagingCenter.Unsubscribe<CustomerAddress, eCustomerAddress>(this, "customerAddress");

            base.OnDisappearing();
        }

        async void frameCustomerCode_Tapped(object sender, System.EventArgs e)
        {
            if (_FromFiche)
            {
                // If root tracking is on for the user, the customer code is locked: the user gets
                // a short message and no popup opens.
                if (sData.ActiveUser.AuthorizationDetail.RootTracking)
                {
                    await Task.Delay(50);
                    sData.ShortMessage(Language.Fiche.lngFicheMessage.CustomerCodeCannotBeChange);
                    return;
                }
                await Task.Delay(50);
                // The selected customer comes back asynchronously through the "popCustomer"
                // message, not as a return value of this call.
                await Navigation.PushPopupAsync(new popCustomerCard(""));
            }
        }

        private async void ChangeCustomerInfo(eCustomerCard customer)
        {
            // Asks for confirmation before anything is loaded or written. If the user cancels,
            // neither the database nor the page changes.
            if (!(await DisplayAlert(Language.Common.lngCommon.Warning, Language.Fiche.lngFicheMessage.CustomerCodeChanging, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel)))
                return;
            using (wCustomerManager wCustomer = new wCustomerManager())
            {
                using (FicheLocalDB FicheDB = new FicheLocalDB())
                {
                    if (customer != null)
                    {

                        // The stored record is reloaded so that the customer fields are written
                        // onto the saved fiche and saved back.
                        _TempFiche = FicheDB.GetFicheLocalDB(_TempFiche.SOURCE, _TempFiche.ID);

                        _TempFiche.CUSTOMER_ID = customer.CardDefination.LOGICALREF;
                        _TempFiche.CUSTOMERCODE = customer.CardDefination.CODE;
                        _TempFiche.CUSTOMERNAME = customer.CardDefination.DEFINITION_;
                        _TempFiche.CUSTOMERSPECODE = customer.CardDefination.SPECODE;
                        _TempFiche.TRADING_GRP = customer.CardDefination.TRADINGGRP;
                        _TempFiche.TAXOFFICE = customer.CardDefination.TAXOFFICE;
                        _TempFiche.TAXNUMBER = customer.CardDefination.TAXNR;
                        _TempFiche.TCKNUMBER = customer.CardDefination.TCKNO;
                        _TempFiche.GEN_DISC_RATE = customer.CardDefination.DISCRATE;
                        _TempFiche.DISC_TYPE = customer.CardDefination.DISCTYPE;
                        _TempFiche.PAYMENT_REF = customer.CardDefination.PAYMENTREF;
                        // Only the first address in the list is copied. If the customer has none,
                        // the fiche keeps its previous shipping address fields while the customer
                        // fields change.
                        if (customer.Address != null && customer.Address.Count > 0)

                        {
                            var address = customer.Address[0];
                            _TempFiche.SHIP_ADDRESS_ID = address.LOGICALREF;
                            _TempFiche.ADDRESS1 = address.ADDR1;
                            _TempFiche.ADDRESS2 = address.ADDR2;
                            _TempFiche.CITY = address.CITY;
                            _TempFiche.TOWN = address.TOWN;
                            _TempFiche.DISTRIC = address.DISTRICT;
                            _TempFiche.COUNTRY = address.COUNTRY;
                            _TempFiche.EMAIL = address.EMAILADDR;

                        }

                        FicheDB.UpdateFiche(_TempFiche, out eOperationResult<eFiche.eTempFiche> eOperation);

                        // Assigning the reloaded object as BindingContext makes the bindings read
                        // the updated customer and address values.
                        this.BindingContext = _TempFiche;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same reload, modify and save order as ChangeCustomerInfo, but changes only
        /// the shipping address and e-mail fields. The customer identity and the discount and
        /// payment fields stay as they are.
        /// </summary>
        private void SetAddress(eCustomerAddress _customerAddress)
        {
            using (wCustomerManager wCustomer = new wCustomerManager())
            {
                using (FicheLocalDB FicheDB = new FicheLocalDB())
                {
                    if (_customerAddress != null)
                    {

                        _TempFiche = FicheDB.GetFicheLocalDB(_TempFiche.SOURCE, _TempFiche.ID);
                        var address = _customerAddress;
                        _TempFiche.SHIP_ADDRESS_ID = address.LOGICALREF;
                        _TempFiche.ADDRESS1 = address.ADDR1;
                        _TempFiche.ADDRESS2 = address.ADDR2;
                        _TempFiche.CITY = address.CITY;
                        _TempFiche.TOWN = address.TOWN;
                        _TempFiche.DISTRIC = address.DISTRICT;
                        _TempFiche.COUNTRY = address.COUNTRY;
                        _TempFiche.EMAIL = address.EMAILADDR;


                        FicheDB.UpdateFiche(_TempFiche, out eOperationResult<eFiche.eTempFiche> eOperation);

                        this.BindingContext = _TempFiche;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the prepayment totals from the server.
        /// </summary>
        async void frmPrepayment_Tapped(object sender, System.EventArgs e)
        {

            using (FicheLocalDB FicheDB = new FicheLocalDB())
            {
                using (wCustomerManager wCustomer = new wCustomerManager())
                {
                    // All three conditions must hold. Otherwise the tap does nothing and shows no
                    // message.
                    if (_General.EnablePrepaidSales && sData.ActiveFiche != null && sData.ActiveFiche.InputOutput == 4)
                    {
                        _TempFiche = FicheDB.GetFicheLocalDB(_TempFiche.SOURCE, _TempFiche.ID);
                        if (_TempFiche != null)
                        {
                            // The server connection is checked before the prepayment request.
                            // Offline, the user sees a connection error and the fiche is not
                            // reloaded again or saved.
                            if (await sData.isServerConnected())
                            {
                                var result = await wCustomer.CustomerPrePayment(_TempFiche.CUSTOMER_ID);
                                if (result.ReturnData != null)
                                {
                                    // ReturnData is turned back into text and parsed as
                                    // eCustomerPrepayment. A null ReturnData ends the handler
                                    // without any message.
                                    var ep = JsonConvert.DeserializeObject<PriroVik.EntityMain.Customer.CARD.eCustomerPrepayment>(result.ReturnData.ToString());
                                    if (ep != null)
                                    {
                                        // If the prepayment is inactive or not defined, the stored
                                        // totals stay unchanged and no message is shown.
                                        if (ep.IsActive && ep.IsDefinedPrepayment)
                                        {
                                            // A warning result still carries data. The server's
                                            // message is shown with a Continue prompt, and
                                            // cancelling stops before anything is saved.
                                            if (result.IsWarning)
                                            {
                                                if (!(await DisplayAlert(Language.Common.lngCommon.Warning, result.Message + "\n " + Language.Common.lngCommon.Continue + " ?", Language.Common.lngCommon.Continue, Language.Common.lngCommon.Cancel)))
                                                    return;
                                            }

                                            // For example, Total 500 and RemainedTotal 120 are
                                            // stored, the active flag is set, the fiche is saved
                                            // and the label then shows 500 and 120 in the
                                            // configured decimal format.
                                            _TempFiche.PREPAYMENT_TOTAL = ep.Total;
                                            _TempFiche.PREPAYMENT_REMAINED = ep.RemainedTotal;
                                            _TempFiche.PREPAYMENT_ACTIVE = true;
                                            FicheDB.UpdateFiche(_TempFiche, out eOperationResult<eFiche.eTempFiche> s);

                                            lblPrePaymentTotal.Text = _TempFiche.PREPAYMENT_TOTAL.ToString(sData.TotalDecimal()) + "  /  " + _TempFiche.PREPAYMENT_REMAINED.ToString(sData.TotalDecimal());
                                            sData.ShortMessage(Language.Common.lngCommon.UpdateSuccessMessage);
                                        }

                                    }
                                    else
                                    {
                                        // A response that parses to null is reported as record not
                                        // found.
                                        sData.ShortMessage(Language.Common.lngCommon.RecordNotFound);
                                        return;
                                    }

                                }
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }

                        }
                        else
                        {
                            sData.ShortMessage(Language.Fiche.lngFicheMessage.FicheNotFound);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Loads the addresses for the fiche's current customer by ID and code. The popup opens
        /// only for a non-empty list, and the chosen address comes back through the
        /// "customerAddress" message to SetAddress.
        /// </summary>
        private async void frameAddressID_Tapped(object sender, System.EventArgs e)
        {
            await Task.Delay(50);
            using (wCustomerManager wCustomer = new wCustomerManager())
            {
                var _addressList = await wCustomer.customerAddressList(_TempFiche.CUSTOMER_ID, _TempFiche.CUSTOMERCODE);
                // An empty or null list leaves the page unchanged and shows no message.
                if (_addressList != null && _addressList.Count > 0)
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new CustomerAddress(_addressList));

                }
            }

        }
    }
}

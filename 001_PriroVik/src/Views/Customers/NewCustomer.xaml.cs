/*
 * Code-behind for the new customer card page. It collects name, tax and identity numbers, address
 * and GPS fields, and saves them as one card with a single address through the customer manager.
 * When the tax number or identity number field is completed, loses focus or its frame is tapped,
 * DisableControl clears the e-invoice and e-waybill state, and eInvoiceControl looks the number up
 * on the e-invoice service. A successful lookup fills the name and sets those flags and postbox
 * names, which the save handler reads later. imgUpdateGps_Tapped reverse-geocodes the device
 * position into the address fields and stores the coordinates as "lat~lon" text that saving splits
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.Model;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCustomer : CustomControls.mContentPage
    {
        /// <summary>
        /// Only eInvoiceControl sets these to true, from a successful lookup; DisableControl resets
        /// them. The save handler writes them as 1 or 0 on the card definition, so a number that
        /// was never looked up saves as a non-e-document customer.
        /// </summary>
        bool isEInvoiceUser = false, isEWaybillUser = false;
        /// <summary>
        /// Postbox alias names from the last successful lookup, saved as POSTLABELCODE and
        /// POSTLABELCODEDESP; they are empty whenever the matching flag is false.
        /// </summary>
        string eInvoiceDefaultPK = "";
        string eWaybillDefaultPK = "";

        public NewCustomer()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since it sets properties on the named entry controls
            // that the XAML creates.
            SetDisableNumericItem();
            Title = MobileLanguages.Language.Customer.lngCustomer.NewCustomerCard;
            // The page opens with the busy indicator hidden; later handlers show it around server
            // work.
            PriroVik.Helper.sData.hideIndicator(indicator);
        }

        void SetDisableNumericItem()
        {
            txtCustomerTaxNumber.IsEditable = false;
            txtCustomerTCKNO.IsEditable = false;
            txtCustomerPostCode.IsEditable = false;
        }

        /// <summary>
        /// Checks and saves the form in stages: format checks, the optional required-field check,
        /// the optional duplicate-number lookup, then building and saving the card. Checks that
        /// fail before the indicator is shown just return; any failure after it hides the indicator
        /// before returning.
        /// </summary>
        async void imgSaveCustomer_Tapped(System.Object sender, System.EventArgs e)
        {
            using (Worker.Fiche.wFicheManager fm = new Worker.Fiche.wFicheManager())
            {
                using (Worker.Customer.wCustomerManager w = new Worker.Customer.wCustomerManager())
                {
                    // The number is cut to 39 characters for checking and the duplicate lookup,
                    // but to 16 characters when stored in TAXNR and TCKNO below. A 20-digit entry
                    // is checked whole, but only its first 16 digits are saved.
                    string CustomerTaxNumber = txtCustomerTaxNumber.Text.Length > 39 ? txtCustomerTaxNumber.Text.Substring(0, 39) : txtCustomerTaxNumber.Text;
                    string CustomerTCKNumber = txtCustomerTCKNO.Text.Length > 39 ? txtCustomerTCKNO.Text.Substring(0, 39) : txtCustomerTCKNO.Text;

                    // Empty numbers are allowed here; only a non-blank value has to pass the
                    // format check.
                    if (!string.IsNullOrWhiteSpace(CustomerTaxNumber) && !PriroVik.Helper.sData.isCorrectTaxNumber(CustomerTaxNumber))
                    {
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Customer.lngCustomerMessage.IncorrectTaxNumber, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(CustomerTCKNumber) && !PriroVik.Helper.sData.isCorrectTCKNumber(CustomerTCKNumber))
                    {
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Customer.lngCustomerMessage.IncorrectTCKNo, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    // When the user's authorization asks for e-document fields, city, town,
                    // country and post code must be filled, and so must at least one of the two
                    // numbers. District and address lines are not required.
                    if (PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.ValidateEDocumentFields)
                    {
                        if (string.IsNullOrWhiteSpace(txtCustomerCity.Text) || string.IsNullOrWhiteSpace(txtCustomerTown.Text) || string.IsNullOrWhiteSpace(txtCustomerCountry.Text)
                        || string.IsNullOrWhiteSpace(txtCustomerPostCode.Text) || (string.IsNullOrWhiteSpace(CustomerTaxNumber) && string.IsNullOrWhiteSpace(CustomerTCKNumber)))
                        {
                            await DisplayAlert("Hata !.", "e-Belge için gerekli alanlar dolu olmalıdır.( Vergi Daire / No , İL/İLÇE/ÜLKE , Posta Kodu )", "Tamam");
                            return;
                        }

                    }

                    PriroVik.Helper.sData.showIndicator(indicator);
                    // The duplicate lookup tries the tax number first and falls back to the
                    // identity number only when the first returns nothing. Any non-blank result
                    // counts as an existing customer and is shown in the warning.
                    if (PriroVik.Helper.sData.ActiveUser.AuthorizationDetail.ControlTaxNumber)
                    {
                        string _control = "";
                        if (!string.IsNullOrWhiteSpace(CustomerTaxNumber))
                        {
                            _control = await w.isExistTaxNumber(CustomerTaxNumber);
                        }
                        if (string.IsNullOrWhiteSpace(_control) && !string.IsNullOrWhiteSpace(CustomerTCKNumber))
                        {
                            _control = await w.isExistTaxNumber(CustomerTCKNumber);
                        }
                        if (!string.IsNullOrWhiteSpace(_control))
                        {
                            PriroVik.Helper.sData.hideIndicator(indicator);
                            await DisplayAlert("UYARI",
                                "Vergi no daha önceden kullanılmış. [ " + _control + " ]",
                            "Tamam");
                            return;
                        }
                    }

                    PriroVik.EntityMain.Customer.CARD.eCustomerCard n = new PriroVik.EntityMain.Customer.CARD.eCustomerCard();
                    PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination def = new PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination();
                    PriroVik.EntityMain.Customer.CARD.eCustomerAddress adr = new PriroVik.EntityMain.Customer.CARD.eCustomerAddress();

                    def.CODE = "";
                    // The name is checked after the duplicate lookup, so an empty name is reported
                    // only after any server check has run. Text beyond 100 characters is dropped.
                    def.DEFINITION_ = txtCustomerName.Text.Length > 100 ? txtCustomerName.Text.Substring(0, 100) : txtCustomerName.Text;

                    if (string.IsNullOrWhiteSpace(def.DEFINITION_))
                    {
                        PriroVik.Helper.sData.hideIndicator(indicator);
                        PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.CustomerNameError);
                        return;
                    }
                    // Each field is cut to its own maximum length before it goes on the entity.
                    // For example, a 25-character tax office keeps its first 30, which is all of
                    // it, while a 35-character one keeps 30.
                    def.INCHARGE = txtCustomerAuthorized.Text.Length > 20 ? txtCustomerAuthorized.Text.Substring(0, 20) : txtCustomerAuthorized.Text;
                    def.TAXOFFICE = txtCustomerTaxOffice.Text.Length > 30 ? txtCustomerTaxOffice.Text.Substring(0, 30) : txtCustomerTaxOffice.Text;
                    def.TAXNR = txtCustomerTaxNumber.Text.Length > 16 ? txtCustomerTaxNumber.Text.Substring(0, 16) : txtCustomerTaxNumber.Text;
                    def.TCKNO = txtCustomerTCKNO.Text.Length > 16 ? txtCustomerTCKNO.Text.Substring(0, 16) : txtCustomerTCKNO.Text;
                    adr.ADDR1 = txtCustomerAddress1.Text.Length > 150 ? txtCustomerAddress1.Text.Substring(0, 150) : txtCustomerAddress1.Text;
                    adr.ADDR2 = txtCustomerAddress2.Text.Length > 150 ? txtCustomerAddress2.Text.Substring(0, 150) : txtCustomerAddress2.Text;
                    adr.COUNTRY = txtCustomerCountry.Text.Length > 21 ? txtCustomerCountry.Text.Substring(0, 21) : txtCustomerCountry.Text;
                    adr.CITY = txtCustomerCity.Text.Length > 20 ? txtCustomerCity.Text.Substring(0, 20) : txtCustomerCity.Text;
                    adr.DISTRICT = txtCustomerDistrict.Text.Length > 20 ? txtCustomerDistrict.Text.Substring(0, 20) : txtCustomerDistrict.Text;
                    adr.TOWN = txtCustomerTown.Text.Length > 50 ? txtCustomerTown.Text.Substring(0, 50) : txtCustomerTown.Text;
                    adr.TELNRS1 = txtCustomerTel1.Text.Length > 39 ? txtCustomerTel1.Text.Substring(0, 39) : txtCustomerTel1.Text;
                    adr.TELNRS2 = txtCustomerTel2.Text.Length > 39 ? txtCustomerTel2.Text.Substring(0, 39) : txtCustomerTel2.Text;
                    adr.FAXNR = txtCustomerFax1.Text.Length > 39 ? txtCustomerFax1.Text.Substring(0, 39) : txtCustomerFax1.Text;
                    adr.EMAILADDR = txtCustomerEmail1.Text.Length > 79 ? txtCustomerEmail1.Text.Substring(0, 79) : txtCustomerEmail1.Text;
                    adr.POSTCODE = txtCustomerPostCode.Text.Length > 10 ? txtCustomerPostCode.Text.Substring(0, 10) : txtCustomerPostCode.Text;

                    // The e-document values come from the last eInvoiceControl result held in the
                    // page fields, not from the current switch positions. The e-invoice profile
                    // comes from the user's general settings.
                    def.IS_EINVOCE_CUSTOMER = isEInvoiceUser ? 1 : 0;
                    def.EINVOCE_PROFIL = PriroVik.Helper.sData.ActiveUser.GeneralSettings.DefaultEInvoiceSenaryo;
                    def.POSTLABELCODE = eInvoiceDefaultPK;
                    def.IS_EWAYBILL_CUSTOMER = isEWaybillUser ? 1 : 0;
                    def.POSTLABELCODEDESP = eWaybillDefaultPK;
                    def.ROOT_USERCODE = PriroVik.Helper.sData.ActiveUser.SysUser.Code;

                    // The GPS text uses the "lat~lon" form that imgUpdateGps_Tapped writes. For
                    // example, "12.5~30.25" gives LATITUTE "12.5" and LONGITUDE "30.25". A blank
                    // field leaves both coordinates unset.
                    string cordinat = (txtCustomerGPS.Text);
                    if (!string.IsNullOrWhiteSpace(cordinat))
                    {
                        adr.LATITUTE = cordinat.Split('~')[0];
                        adr.LONGITUDE = cordinat.Split('~')[1];
                    }

                    // The only address is named with the localized center text in upper case.
                    adr.NAME = MobileLanguages.Language.Customer.lngCustomer.Center.ToUpper();

                    n.CardDefination = def;

                    n.Address = new System.Collections.Generic.List<PriroVik.EntityMain.Customer.CARD.eCustomerAddress>() { adr };


                    eOperationResult<string> savestatus = null;


                    // The card is built with its definition and a one-item address list before it
                    // is passed to the manager.
                    savestatus = await w.saveCustomerCard(n);

                    // On success the save message is shown and the page is popped, but the method
                    // keeps running, so the upload and indicator hide below still take place.
                    if (savestatus.IsSucceeded)
                    {
                        PriroVik.Helper.sData.ShortMessage(savestatus.Message);
                        await Navigation.PopAsync(true);
                    }
                    else
                    {
                        PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OperationErrorMessage);
                    }

                    // The customer upload is tried after every save attempt, successful or not,
                    // but only when the server is reachable.
                    if (await PriroVik.Helper.sData.isServerConnected())
                    {
                        List<string> uploadDirectory = new List<string>() { "Customer" };
                        await fm.FileTransfer(uploadDirectory, true);
                    }
                    PriroVik.Helper.sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// While the lookup runs, the form and save area are hidden. Every exit path that returns
        /// early restores them and hides the indicator, and the normal path restores them at the
        /// end.
        /// </summary>
        async void imgUpdateGps_Tapped(System.Object sender, System.EventArgs e)
        {
            contentNewCustomer.IsVisible = false;
            stackSave.IsVisible = false;
            PriroVik.Helper.sData.showIndicator(indicator);
            try
            {
                // Location-when-in-use permission must be granted before any position is read;
                // otherwise the user gets a message and the form comes back unchanged.
                var permi = await PriroVik.Helper.CheckPermission.Check<Xamarin.Essentials.Permissions.LocationWhenInUse>(new Xamarin.Essentials.Permissions.LocationWhenInUse());
                if (permi != PermissionStatus.Granted)
                {
                    contentNewCustomer.IsVisible = true;
                    stackSave.IsVisible = true;
                    PriroVik.Helper.sData.hideIndicator(indicator);
                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                    return;
                }
                var location = await PriroVik.Helper.LocationInfo.GetLocation();

                if (location == null)
                {
                    contentNewCustomer.IsVisible = true;
                    stackSave.IsVisible = true;
                    PriroVik.Helper.sData.hideIndicator(indicator);
                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
                    return;
                }

                await Task.Delay(50);

                // Only the first placemark is used. A null or empty result stops the method before
                // any field is changed.
                var placemarks = await Geocoding.GetPlacemarksAsync(location.Latitude, location.Longitude);

                if (placemarks == null || placemarks.Count() == 0)
                {
                    contentNewCustomer.IsVisible = true;
                    stackSave.IsVisible = true;
                    PriroVik.Helper.sData.hideIndicator(indicator);
                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.AddressNotFound);
                    return;
                }

                var placemark = placemarks?.FirstOrDefault();

                if (placemark != null)
                {
                    try
                    {
                        var country = placemark.CountryName == null ? "" : placemark.CountryName.ToUpper();
                        txtCustomerAddress1.Text = (placemark.SubLocality == null ? "" : placemark.SubLocality.ToUpper()) + " " + (placemark.Thoroughfare == null ? "" : placemark.Thoroughfare.ToUpper());
                        txtCustomerAddress2.Text = placemark.FeatureName == null ? "" : placemark.FeatureName.ToUpper();
                        var town = placemark.SubAdminArea == null ? "" : placemark.SubAdminArea.ToUpper();//-- ilçe
                        var city = placemark.AdminArea == null ? "" : placemark.AdminArea.ToUpper();

                        txtCustomerCountry.Text = country;
                        txtCustomerTown.Text = town;
                        txtCustomerCity.Text = city;
                        // Both coordinates are formatted with the shared number format and joined
                        // with '~', the separator the save handler splits on.
                        txtCustomerGPS.Text = location.Latitude.ToString(PriroVik.Helper.sData.numberFormat) + "~" + location.Longitude.ToString(PriroVik.Helper.sData.numberFormat);
                    }
                    catch (Exception ex)
                    {
                        contentNewCustomer.IsVisible = true;
                        stackSave.IsVisible = true;
                        PriroVik.Helper.sData.hideIndicator(indicator);
                        PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.AddressNotFound);
                        return;
                    }

                }
                else
                {
                    contentNewCustomer.IsVisible = true;
                    stackSave.IsVisible = true;
                    PriroVik.Helper.sData.hideIndicator(indicator);
                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.AddressNotFound);
                }
            }

            // Unable to get location
            catch (Exception ex)
            {
                contentNewCustomer.IsVisible = true;
                stackSave.IsVisible = true;
                PriroVik.Helper.sData.hideIndicator(indicator);
                PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
            }

            contentNewCustomer.IsVisible = true;
            stackSave.IsVisible = true;
            PriroVik.Helper.sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Each of the lookup triggers below first clears any earlier e-document result, then looks
        /// up the number currently in its field.
        /// </summary>
        void txtCustomerTaxNumber_Completed(System.Object sender, System.EventArgs e)
        {
            DisableControl();
            eInvoiceControl(txtCustomerTaxNumber.Text);
        }


        void txtCustomerTCKNo_Completed(System.Object sender, System.EventArgs e)
        {
            DisableControl();
            eInvoiceControl(txtCustomerTCKNO.Text);
        }

        /// <summary>
        /// Filling the identity number hides the tax number area, and clearing it shows that area
        /// again, so normally only one of the two is entered.
        /// </summary>
        void txtCustomerTCKNO_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            DisableControl();
            if (!string.IsNullOrWhiteSpace(txtCustomerTCKNO.Text))
            {
                stackTaxNumber.IsVisible = false;
            }
            else
            {
                stackTaxNumber.IsVisible = true;
            }

            eInvoiceControl(txtCustomerTCKNO.Text);
        }

        /// <summary>
        /// This is the mirror of the identity number handler: a filled tax number hides the
        /// identity number area.
        /// </summary>
        void txtCustomerTaxNumber_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            DisableControl();
            if (!string.IsNullOrWhiteSpace(txtCustomerTaxNumber.Text))
            {
                stackTCKNo.IsVisible = false;
            }
            else
            {
                stackTCKNo.IsVisible = true;
            }


            eInvoiceControl(txtCustomerTaxNumber.Text);
        }
        void frameTCKNoEInvoiceControl_Tapped(System.Object sender, System.EventArgs e)
        {
            DisableControl();
            eInvoiceControl(txtCustomerTCKNO.Text);
        }

        void frameEInvoiceControl_Tapped(System.Object sender, System.EventArgs e)
        {
            DisableControl();
            eInvoiceControl(txtCustomerTaxNumber.Text);
        }

        /// <summary>
        /// The switch is forced back to the lookup flag, so the user cannot change it by hand. For
        /// this reason, code that changes the switch sets isEInvoiceUser first.
        /// </summary>
        void rbEinvoiceUser_Toggled(System.Object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            rbEinvoiceUser.IsToggled = isEInvoiceUser;
        }


        /// <summary>
        /// Runs as async void, so callers do not wait for it. A blank number does nothing, leaving
        /// the state the caller already cleared. With the e-invoice setting off, only the indicator
        /// is shown and hidden.
        /// </summary>
        async void eInvoiceControl(string CustomerTaxNumber)
        {
            if (!string.IsNullOrWhiteSpace(CustomerTaxNumber))
            {
                DisableControl();
                // The reset and short delay come before the indicator is shown and the server
                // check starts.
                await Task.Delay(50);
                PriroVik.Helper.sData.showIndicator(indicator);
                if (await sData.isServerConnected())
                {
                    if (PriroVik.Helper.sData.ActiveUser.GeneralSettings.UsingEinvoice)
                    {
                        if (!string.IsNullOrWhiteSpace(CustomerTaxNumber))
                        {
                            // Spaces are removed before the lookup. For example, "123 456 7890" is
                            // sent as "1234567890".
                            CustomerTaxNumber = CustomerTaxNumber.Replace(" ", "");
                            using (PriroVik.Services.eInvoiceServices eiS = new Services.eInvoiceServices())
                            {
                                PriroVik.Model.eInvoice.eMainDocument document = await eiS.GetData(50, CustomerTaxNumber);
                                if (document != null)
                                {
                                    // If the lookup returns no document, nothing on the form
                                    // changes. A failed result clears the flags and hides the
                                    // e-document area.
                                    if (document.OperationResult.IsSucceeded)
                                    {
                                        // A successful lookup overwrites the customer name with
                                        // the registered title in upper case.
                                        txtCustomerName.Text = document.EDocumentUser.Header.Title.ToUpper();
                                        stackIsEDocumentUser.IsVisible = true;
                                        if (document.EDocumentUser.Aliases != null && document.EDocumentUser.Aliases.Length > 0)
                                        {
                                            // Every alias is checked. INVOICE postboxes set the
                                            // e-invoice state and DELIVERY_NOTE postboxes set the
                                            // e-waybill state; if several match, the last one's
                                            // name is kept.
                                            for (int i = 0; i < (document.EDocumentUser.Aliases.Length); i++)
                                            {

                                                if (document.EDocumentUser.Aliases[i].DocumentType == "INVOICE" && document.EDocumentUser.Aliases[i].AliasType == "POSTBOX")
                                                {
                                                    // The flag is set before the switch so that the
                                                    // Toggled handler, which copies the flag back,
                                                    // leaves the switch on.
                                                    isEInvoiceUser = true;
                                                    rbEinvoiceUser.IsToggled = true;
                                                    eInvoiceDefaultPK = document.EDocumentUser.Aliases[i].Name;
                                                }
                                                if (document.EDocumentUser.Aliases[i].DocumentType == "DELIVERY_NOTE" && document.EDocumentUser.Aliases[i].AliasType == "POSTBOX")
                                                {
                                                    isEWaybillUser = true;
                                                    rbEWaybillUser.IsToggled = true;
                                                    eWaybillDefaultPK = document.EDocumentUser.Aliases[i].Name;
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        DisableControl();
                                        stackIsEDocumentUser.IsVisible = false;
                                    }
                                }

                            }
                        }
                        else
                        {
                            DisableControl();
                            stackIsEDocumentUser.IsVisible = false;
                        }
                    }
                }
                else
                {
                    PriroVik.Helper.sData.ShortMessage("Sunucu bağlantısı sağlanamadı.");
                }
                // The indicator is hidden on every path that entered the non-blank branch,
                // including when the server is unreachable.
                PriroVik.Helper.sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Works like the e-invoice switch: the position always follows isEWaybillUser.
        /// </summary>
        void rbEWaybillUser_Toggled(System.Object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            rbEWaybillUser.IsToggled = isEWaybillUser;
        }

        /// <summary>
        /// Clears both flags and postbox names before turning the switches off, so the Toggled
        /// handlers keep them off. Saving after this marks the customer as neither e-invoice nor
        /// e-waybill until a new lookup succeeds.
        /// </summary>
        void DisableControl()
        {
            isEInvoiceUser = false;
            eInvoiceDefaultPK = "";
            rbEinvoiceUser.IsToggled = false;

            isEWaybillUser = false;
            eWaybillDefaultPK = "";
            rbEWaybillUser.IsToggled = false;
        }
    }
}

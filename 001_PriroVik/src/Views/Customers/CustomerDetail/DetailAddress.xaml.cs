/*
 * Shows a customer's addresses in a list page and lets the user act on each entry's contact data.
 * The constructor deep-copies the given addresses, merges the address parts into ADDR1, drops
 * entries without CODE and binds the result. OnAppearing and pull-to-refresh rebind a fresh List
 * copy of the same items. Each cell reveals the rows whose fields have text, and tap handlers open
 * the dialer, SMS composer, e-mail composer or map for the tapped row's bound eCustomerAddress.
 * The GPS update handler checks rights, server connection and location permission, then writes the
 * device position into the address and sends it to the server.
 */
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Worker.Customer;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Customer;
using PCLStorage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers.CustomerDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailAddress : CustomControls.mContentPage
    {
        /// <summary>
        /// Set true in OnDisappearing and false in OnAppearing; async handlers read it after their
        /// awaits so they skip short messages once the page has left the screen.
        /// </summary>
        bool isPageClosed = false;

        /// <summary>
        /// Read from the active user at construction; only its UpdateLocation flag is consulted, in
        /// TapGpsUpdate_Tapped.
        /// </summary>
        eAuthorization _Auth;
        eGeneralSettings _General;

        /// <summary>
        /// Holds the filtered, merged copies the list shows; TapGpsUpdate_Tapped edits these same
        /// instances in place, so later rebinds carry the new coordinates.
        /// </summary>
        IList<eCustomerAddress> _AddressList;

        public DetailAddress(List<eCustomerAddress> AddressList)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _AddressList = new ObservableCollection<eCustomerAddress>();
            // The JSON round trip yields new objects, so the ADDR1 merge and CODE filter below act
            // on copies; a null argument stays null and leaves _AddressList null.
            AddressList = AddressList?.Select(a => Newtonsoft.Json.JsonConvert.DeserializeObject<eCustomerAddress>(Newtonsoft.Json.JsonConvert.SerializeObject(a))).ToList(); // kartın adres listesi (işlemler sekmesi de kullanır) değişmesin

            // _AddressList and the parameter now refer to the same list, so removals in the loop
            // below also shrink what gets bound.
            _AddressList = AddressList;

            IconImageSource = "communicationCustomer.png";
            // Must run before lstCustomerAddress and indicator are used, since those named
            // elements are assigned by the XAML load.
            InitializeComponent();

            if (_AddressList != null && AddressList.Count > 0)
            {
                for (int i = 0; i < AddressList.Count; i++)
                {
                    // ADDR1 becomes a display line of ADDR1, ADDR2, CITY, TOWN and DISTRICT joined
                    // by two spaces, with null parts concatenated as empty text; for example "A",
                    // null, "B", null, null gives "A    B    ".
                    AddressList[i].ADDR1 = AddressList[i].ADDR1 + "  " + AddressList[i].ADDR2 + "  "
                        + AddressList[i].CITY + "  " + AddressList[i].TOWN + "  " + AddressList[i].DISTRICT;
                    // A blank CODE removes the entry, and i is decremented so that, after the
                    // loop's increment, the element that shifted into slot i is checked instead of
                    // skipped.
                    if (string.IsNullOrWhiteSpace(AddressList[i].CODE))
                    {
                        AddressList.RemoveAt(i);
                        i--;
                    }
                }
            }

            // With null input ItemsSource becomes null and the list shows nothing.
            lstCustomerAddress.ItemsSource = _AddressList;

            sData.hideIndicator(indicator);
        }

        protected override void OnAppearing()
        {
            if (_AddressList != null && _AddressList.Count > 0)
            {
                // A new List instance is assigned so the ListView sees a changed source and
                // re-creates its cells from the current item values; the items themselves are the
                // same objects.
                lstCustomerAddress.ItemsSource = _AddressList.ToList();
            }
            isPageClosed = false;
            sData.hideIndicator(indicator);
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            isPageClosed = true;
            base.OnDisappearing();
        }

        private void lstCustomerAddress_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection keeps a tapped row from staying highlighted; the resulting
            // second ItemSelected event just sets null again.
            this.lstCustomerAddress.SelectedItem = null;
        }

        private void viewCustomerAddress_Appearing(object sender, EventArgs e)
        {
            // Runs as each cell appears. It only ever sets IsVisible to true, so a row whose field
            // is blank keeps whatever visibility the cell template gave it; missing named elements
            // are skipped.
            ViewCell viewCell = (ViewCell)sender;

            eCustomerAddress address = viewCell.BindingContext as eCustomerAddress;

            if (address != null)
            {
                if (!string.IsNullOrWhiteSpace(address.ADDR1))
                {
                    StackLayout stack = viewCell.FindByName<StackLayout>("stackAddr1");
                    if (stack != null)
                    {
                        stack.IsVisible = true;
                    }
                }

                if (!string.IsNullOrWhiteSpace(address.TELNRS1))
                {
                    StackLayout stack = viewCell.FindByName<StackLayout>("stackTel1");
                    if (stack != null)
                    {
                        stack.IsVisible = true;
                    }
                }

                if (!string.IsNullOrWhiteSpace(address.TELNRS2))
                {
                    StackLayout stack = viewCell.FindByName<StackLayout>("stackTel2");
                    if (stack != null)
                    {
                        stack.IsVisible = true;
                    }
                }

                if (!string.IsNullOrWhiteSpace(address.FAXNR))
                {
                    StackLayout stack = viewCell.FindByName<StackLayout>("stackFax1");
                    if (stack != null)
                    {
                        stack.IsVisible = true;
                    }
                }

                if (!string.IsNullOrWhiteSpace(address.EMAILADDR))
                {
                    StackLayout stack = viewCell.FindByName<StackLayout>("stackEmail");
                    if (stack != null)
                    {
                        stack.IsVisible = true;
                    }
                }
            }
        }

        private async void TapTel1_Tapped(object sender, EventArgs e)
        {
            Frame frame = (Frame)sender;

            eCustomerAddress address = frame.BindingContext as eCustomerAddress;
            if (address != null && !string.IsNullOrWhiteSpace(address.TELNRS1))
            {
                string CallLabel = lngCustomer.Call;
                string SendMessageLabel = lngCustomer.SendSMS;

                // The sheet returns the chosen button's text, so it is compared with the same
                // localized labels; Cancel or dismissing matches neither and nothing happens.
                string answer = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, CallLabel, SendMessageLabel);

                if (answer == CallLabel)
                {
                    try
                    {
                        // Any exception from opening the dialer is caught and ignored, so the tap
                        // then has no visible effect.
                        PhoneDialer.Open(address.TELNRS1);
                    }
                    catch (Exception ee)
                    {
                    }
                }
                else if (answer == SendMessageLabel)
                {
                    try
                    {
                        // An empty body with one recipient opens the SMS composer prefilled only
                        // with the number.
                        var message = new SmsMessage("", new[] { address.TELNRS1 });
                        await Sms.ComposeAsync(message);
                    }
                    catch (Exception ee)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same call-or-SMS flow as TapTel1_Tapped, but for the second phone number TELNRS2.
        /// </summary>
        private async void TapTel2_Tapped(object sender, EventArgs e)
        {
            Frame frame = (Frame)sender;

            eCustomerAddress address = frame.BindingContext as eCustomerAddress;
            if (address != null && !string.IsNullOrWhiteSpace(address.TELNRS2))
            {
                string CallLabel = lngCustomer.Call;
                string SendMessageLabel = lngCustomer.SendSMS;

                string answer = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, CallLabel, SendMessageLabel);

                if (answer == CallLabel)
                {
                    try
                    {
                        PhoneDialer.Open(address.TELNRS2);
                    }
                    catch (Exception ee)
                    {
                    }
                }
                else if (answer == SendMessageLabel)
                {
                    try
                    {
                        var message = new SmsMessage("", new[] { address.TELNRS2 });
                        await Sms.ComposeAsync(message);
                    }
                    catch (Exception ee)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Offers the same call-or-SMS sheet for FAXNR, passing the fax number to the dialer or the
        /// SMS composer.
        /// </summary>
        private async void TapFax_Tapped(object sender, EventArgs e)
        {
            Frame frame = (Frame)sender;

            eCustomerAddress address = frame.BindingContext as eCustomerAddress;
            if (address != null && !string.IsNullOrWhiteSpace(address.FAXNR))
            {
                string CallLabel = lngCustomer.Call;
                string SendMessageLabel = lngCustomer.SendSMS;

                string answer = await DisplayActionSheet(lngCommon.Choose, lngCommon.Cancel, null, CallLabel, SendMessageLabel);

                if (answer == CallLabel)
                {
                    try
                    {
                        PhoneDialer.Open(address.FAXNR);
                    }
                    catch (Exception ee)
                    {
                    }
                }
                else if (answer == SendMessageLabel)
                {
                    try
                    {
                        var message = new SmsMessage("", new[] { address.FAXNR });
                        await Sms.ComposeAsync(message);
                    }
                    catch (Exception ee)
                    {
                    }
                }
            }
        }

        private async void TapGps_Tapped(object sender, EventArgs e)
        {
            Image image = (Image)sender;

            eCustomerAddress address = image.BindingContext as eCustomerAddress;

            if (address != null)
            {
                // Both coordinate strings must be non-blank; they are stored as text and parsed
                // with sData.numberFormat, the same format TapGpsUpdate_Tapped uses when writing
                // them, so the decimal separator matches.
                if (!string.IsNullOrWhiteSpace(address.LONGITUDE) && !string.IsNullOrWhiteSpace(address.LATITUTE))
                {
                    try
                    {
                        // A parse failure here lands in the catch below and shows the same message
                        // as a missing location.
                        double lat = Convert.ToDouble(address.LATITUTE, sData.numberFormat);
                        double lon = Convert.ToDouble(address.LONGITUDE, sData.numberFormat);

                        Location loc = new Location(lat, lon);

                        // NavigationMode.None opens the map at the point without starting
                        // turn-by-turn navigation.
                        var options = new MapLaunchOptions { NavigationMode = NavigationMode.None };

                        await Map.OpenAsync(loc, options);
                    }
                    catch (Exception ee)
                    {
                        if (!isPageClosed)
                        {
                            sData.ShortMessage(lngCustomerMessage.LocationNotDefined);
                        }
                    }
                }
                else
                {
                    if (!isPageClosed)
                    {
                        sData.ShortMessage(lngCustomerMessage.LocationNotDefined);
                    }
                }
            }
        }

        private async void TapGpsUpdate_Tapped(object sender, EventArgs e)
        {
            // Steps run in order: user right, server reachability, user confirmation, location
            // permission, device fix, then server update; each failing step ends the handler with
            // its own message.
            if (!_Auth.UpdateLocation)
            {
                await DisplayAlert(lngCommon.Error, lngCommon.NoAuthorization, lngCommon.OK);
                return;
            }

            sData.showIndicator(indicator);

            if (!await sData.isServerConnected())
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(lngCommon.ServerConnectionRequiredMessage);
                return;
            }

            // The indicator is hidden before the confirmation dialog so it does not cover the
            // prompt while the user decides.
            sData.hideIndicator(indicator);

            Image image = (Image)sender;

            eCustomerAddress address = image.BindingContext as eCustomerAddress;

            if (address != null)
            {
                bool isUpdate = await DisplayAlert(lngCommon.Warning, lngCustomerMessage.LocationWillbeUpdate, lngCommon.Update, lngCommon.Cancel);

                if (isUpdate)
                {
                    sData.showIndicator(indicator);

                    try
                    {
                        // Without a granted when-in-use location permission the handler stops
                        // before asking for a position.
                        if ((await CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse()) != PermissionStatus.Granted))
                        {
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(lngCommon.LocationPermissionRequried);
                            return;
                        }

                        Location loc = await LocationInfo.GetLocation();

                        if (loc == null)
                        {
                            sData.hideIndicator(indicator);
                            if (!isPageClosed)
                            {
                                sData.ShortMessage(lngCustomerMessage.LocationNotFound);
                            }
                            return;
                        }

                        double lat = loc.Latitude;
                        double lon = loc.Longitude;

                        this.lstCustomerAddress.BindingContext = null;

                        // The coordinates are written into the bound item before the server call,
                        // so the shown and stored values change even if the update later fails or
                        // returns null.
                        address.LATITUTE = lat.ToString(sData.numberFormat);
                        address.LONGITUDE = lon.ToString(sData.numberFormat);

                        // The labels are found through the tapped image's parent; if either is
                        // missing, the item already holds the new values but no server update is
                        // sent.
                        Label latitude = image.Parent.FindByName<Label>("lblLatitute");

                        Label longtitude = image.Parent.FindByName<Label>("lblLongtitude");

                        if (latitude != null && longtitude != null)
                        {
                            latitude.Text = address.LATITUTE;
                            longtitude.Text = address.LONGITUDE;

                            using (wCustomerManager wManager = new wCustomerManager())
                            {
                                // CustomerID and AddressID come from CLIENTREF and LOGICALREF, and
                                // latitude and longitude travel in Specode1 and Specode2.
                                eCustomerCardSP eUpdate = new eCustomerCardSP();
                                eUpdate.CustomerID = address.CLIENTREF;
                                eUpdate.AddressID = address.LOGICALREF;
                                eUpdate.Specode1 = address.LATITUTE;
                                eUpdate.Specode2 = address.LONGITUDE;

                                // The server's message is shown as returned, whatever it reports;
                                // a null result shows nothing.
                                eOperationResult<eCustomerAddress> wProcess = await wManager.updateCustomerGPSCoordinates(eUpdate);

                                if (wProcess != null)
                                {
                                    if (!isPageClosed)
                                    {
                                        sData.ShortMessage(wProcess.Message);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        // Exceptions from the permission check, location lookup or server call all
                        // end here and show LocationNotFound.
                        sData.hideIndicator(indicator);
                        if (!isPageClosed)
                        {
                            sData.ShortMessage(lngCustomerMessage.LocationNotFound);
                        }
                    }
                }
            }

            // Reached on every path except the early returns, which hide the indicator themselves;
            // after the catch it simply hides it again.
            sData.hideIndicator(indicator);
        }

        private async void TapEmail_Tapped(object sender, EventArgs e)
        {
            Frame frame = (Frame)sender;

            eCustomerAddress address = frame.BindingContext as eCustomerAddress;
            if (address != null && !string.IsNullOrWhiteSpace(address.EMAILADDR))
            {
                try
                {
                    // Empty subject and body with the single address as recipient; composer
                    // failures are caught and ignored.
                    EmailMessage frmEmail = new EmailMessage
                    {
                        Subject = "",
                        Body = "",
                        To = new List<string> { address.EMAILADDR }
                    };
                    await Email.ComposeAsync(frmEmail);
                }
                catch (Exception ex)
                {
                }

            }
        }

        /// <summary>
        /// No data is reloaded from the server; the in-memory items are rebound as a new List so
        /// cells reflect their current values.
        /// </summary>
        private void lstCustomerAddress_Refreshing(object sender, EventArgs e)
        {
            if (_AddressList != null && _AddressList.Count > 0)
            {
                lstCustomerAddress.ItemsSource = _AddressList.ToList();
            }

            // IsRefreshing must be reset to false, otherwise the pull-to-refresh spinner stays
            // visible.
            lstCustomerAddress.IsRefreshing = false;
        }
    }
}

/*
 * Shows customers as pins on a street map centred on the device's position, with tapping a pin
 * opening that customer's detail page. CreateMap runs once from the constructor: it checks the
 * location permission, builds the pins, recentres the map and only then sets the map as the page
 * content. Entries without their own Enlem/Boylam take them from the local city table. The map is
 * kept in a field, so the pin click handler can hide and restore it around the detail lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.Worker.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Map = Xamarin.Forms.Maps.Map;
using Xamarin.Forms.Xaml;
using Syncfusion.SfBusyIndicator.XForms;
using PriroVik.CustomControls;
using MobileLanguages;
using System.Threading.Tasks;
using PriroVik.SQLiteManager.General;
using Xamarin.Essentials;
using PriroVik.Model.Report.Customer.GPSReport;

namespace PriroVik.Views.Report.CustomerMaps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerNearMe : mContentPage
    {
        private Geocoder geoCoder;
        private IList<eCustomerGPS> _GpsList;
        private Map currentMap;

        public CustomerNearMe(IList<eCustomerGPS> GpsList)
        {

            _GpsList = GpsList;
            InitializeComponent();
            Title = Language.Customer.lngCustomer.Gps;
            PriroVik.Helper.sData.hideIndicator(indicator);
            // CreateMap is async void, so the constructor returns before the permission check or
            // the pins finish.
            CreateMap();
        }

        private async void CreateMap()
        {
            try
            {
                // When permission is not granted the method returns early, so the page never gets
                // the map as content.
                var status = await Helper.CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
                if (status != PermissionStatus.Granted)
                {
                    Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                    return;
                }

                // A null or empty list also leaves the page without a map.
                if (_GpsList != null && _GpsList.Count > 0)
                {
                    IList<PriroVik.EntityMain.Report.Customer.GPSReport.eGpsOfCities> CityGps;
                    using (GeneralLocalDB gerneral = new GeneralLocalDB())
                    {
                        CityGps = gerneral.GetGpsOfCities();
                    }
                    geoCoder = new Geocoder();
                    currentMap = new Map
                    {
                        HasScrollEnabled = true,
                        HasZoomEnabled = true,
                        IsShowingUser = true,
                        MapType = MapType.Street
                    };
                    // Each entry is pinned either from its own Enlem/Boylam or from the city
                    // table; an entry with neither gets no pin.
                    for (int i = 0; i < _GpsList.Count; i++)
                    {
                        eCustomerGPS eGps = _GpsList[i];
                        if (!string.IsNullOrWhiteSpace(eGps.Enlem) && !string.IsNullOrWhiteSpace(eGps.Boylam))
                        {
                            currentMap.Pins.Add(CreatePin(eGps));
                        }
                        else
                        {
                            PriroVik.EntityMain.Report.Customer.GPSReport.eGpsOfCities gpsCity = null;
                            if (CityGps != null && !string.IsNullOrWhiteSpace(eGps.IL) && !string.IsNullOrWhiteSpace(eGps.Ilce))
                            {
                                // Both sides are compared upper-cased. For example, IL "ankara"
                                // and Ilce "cankaya" match only a row whose City is "ANKARA" and
                                // whose Town is "CANKAYA".
                                gpsCity = CityGps.FirstOrDefault(v => v.City == eGps.IL.ToUpper() && v.Town == eGps.Ilce.ToUpper());
                            }
                            // When no town matches, or Ilce is blank, the first row for the city
                            // alone is used.
                            if (gpsCity == null && CityGps != null && !string.IsNullOrWhiteSpace(eGps.IL))
                            {
                                gpsCity = CityGps.FirstOrDefault(v => v.City == eGps.IL.ToUpper());
                            }
                            if (gpsCity != null)
                            {
                                // This writes the looked-up values into the entry, so the caller's
                                // list object is changed as well.
                                eGps.Enlem = gpsCity.Enlem;
                                eGps.Boylam = gpsCity.Boylam;
                                currentMap.Pins.Add(CreatePin(eGps));
                            }
                        }
                    }
                    Helper.sData.showIndicator(indicator);
                    try
                    {
                        var location = await PriroVik.Helper.LocationInfo.GetLocation();
                        if (location == null)
                        {
                            Helper.sData.hideIndicator(indicator);
                            Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
                        }
                        else
                        {
                            var position = new Position(location.Latitude, location.Longitude);
                            // The view spans a 70 000 m (70 km) radius around the user's position.
                            currentMap.MoveToRegion(Xamarin.Forms.Maps.MapSpan.FromCenterAndRadius(position, Distance.FromMeters(70000)));
                        }
                    }
                    catch (Exception)
                    {
                        Helper.sData.hideIndicator(indicator);
                        Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
                    }
                    // This runs even when the location lookup fails, so the pins are still shown,
                    // only without recentring.
                    Content = currentMap;
                    Helper.sData.hideIndicator(indicator);
                }

            }
            catch (Exception)
            {
                Helper.sData.hideIndicator(indicator);
                Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
            }

        }


        /// <summary>
        /// CreatePin turns Enlem and Boylam into doubles using the app's number format; text that
        /// cannot be parsed makes it throw.
        /// </summary>
        private Pin CreatePin(eCustomerGPS eGps)
        {

            Pin result = new Pin
            {
                Type = PinType.Place,
                Address = "",
                Label = eGps.Kodu + "--" + eGps.Ad,
                Position = new Position(Convert.ToDouble(eGps.Enlem, Helper.sData.numberFormat), Convert.ToDouble(eGps.Boylam, Helper.sData.numberFormat)),
                BindingContext = eGps
            };
            result.Clicked += CustomerPin_Clicked;
            return result;
        }

        private async void CustomerPin_Clicked(object sender, System.EventArgs e)
        {
            Pin c = (Pin)sender;

            eCustomerGPS gps = c.BindingContext as eCustomerGPS;
            if (gps != null)
            {
                // The map is hidden during the lookup; each branch below makes it visible again.
                currentMap.IsVisible = false;
                Helper.sData.showIndicator(indicator);
                // The short wait yields to the UI so the indicator can show before the lookup
                // starts.
                await Task.Delay(50);
                using (wCustomerManager wCustomer = new wCustomerManager())
                {
                    // An ID of 0 is sent as -1, so the lookup depends on Kodu.
                    var customer = await wCustomer.customerCardDetail(gps.ID == 0 ? -1 : gps.ID, gps.Kodu);
                    // The detail page opens only when both the customer and its CardDefination are
                    // present.
                    if (customer != null && customer.CardDefination != null)
                    {
                        await Navigation.PushAsync(new Views.Customers.CustomerDetail.pageCustomerDetail(customer));
                        Helper.sData.hideIndicator(indicator);
                        currentMap.IsVisible = true;
                    }
                    else
                    {
                        Helper.sData.hideIndicator(indicator);
                        currentMap.IsVisible = true;
                        await Task.Delay(50);
                        Helper.sData.ShortMessage($"{Language.Customer.lngCustomerMessage.DetailNotFound}[ {gps.Kodu} ]");
                    }
                }
            }
        }
    }
}

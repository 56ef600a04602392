/*
 * Shows one customer's location on a map page. The constructor stores the coordinates and starts
 * GetPosition, which checks location permission, shows the busy indicator while CreateMap runs,
 * and turns any failure into a short message. CreateMap reverse-geocodes the coordinates to an
 * address, builds a street map with one pin labelled with that address, centres it on the point
 * and makes the map the page content.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Helper;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Map = Xamarin.Forms.Maps.Map;
using Xamarin.Forms.Xaml;
using MobileLanguages;
using PriroVik.CustomControls;
namespace PriroVik.Views.Customers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerMap : mContentPage
    {
        Geocoder geoCoder;
        double _Latitude;
        double _Longitude;
        public CustomerMap(double Latitude,double Longitude)
        {
            _Latitude = Latitude;
            _Longitude = Longitude;

            InitializeComponent();
            Title = Language.Customer.lngCustomer.GpsInfo;
            indicator.IsBusy = false;
            indicator.IsVisible = false;
            // GetPosition is not awaited, so the constructor returns while the permission check
            // and map building continue.
            GetPosition();
        }
        private async void GetPosition()
        {
            var status = await Helper.CheckPermission.Check(new Permissions.LocationWhenInUse());

            // Any status other than Granted stops here with a message, leaving the indicator
            // hidden and the page content unchanged.
            if (status != PermissionStatus.Granted)
            {
                sData.ShortMessage(Language.Common.lngCommon.LocationPermissionRequried);
                return;
            }

            indicator.IsBusy = true;
            indicator.IsVisible = true;
            try
            {
                await CreateMap();
            }
            catch (Exception)
            {
                sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
            }

            // Reached after success or a caught failure, so the indicator is hidden either way.
            indicator.IsBusy = false;
            indicator.IsVisible = false;
        }
        private async Task CreateMap()
        {
            string address = "";
            geoCoder = new Geocoder();
            var currentPosition = new Position(_Latitude, _Longitude);
            try
            {
                var positions = (await geoCoder.GetAddressesForPositionAsync(currentPosition));
                // Only the first address is kept; an empty result gives an empty string, and the
                // pin is still shown with a blank label.
                address = positions.FirstOrDefault() ?? "";
            }
            catch (Exception)
            {
                // A geocoding failure only shows this message; the map and pin are still built.
                sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationServiceNotActive);
            }

            var map = new Map
            {
                HasScrollEnabled = true,
                HasZoomEnabled = true,
                IsShowingUser = true,
                MapType = MapType.Street
            };
            var customerPin = new Pin()
            {
                Type = PinType.Place,
                Address = address,
                Label = address,
                Position = new Position(_Latitude, _Longitude)
            };

            customerPin.MarkerClicked += customerPin_Clicked;
            map.Pins.Add(customerPin);

            // Centres the view on the customer point with a 250 m radius.
            map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(_Latitude, _Longitude), Distance.FromMeters(250)));
            Content = map;
        }
        private void customerPin_Clicked(object sender, EventArgs e)
        {
            var pin = (Pin)sender;
        }
        /// <summary>
        /// Joins every address found for pos, each followed by a newline. It uses the geoCoder
        /// created in CreateMap, and any exception yields an empty string.
        /// </summary>
        private async Task<string> GetAddress(Position pos)
        {
            try
            {
                string adress = "";
                var positions = (await geoCoder.GetAddressesForPositionAsync(pos));
                foreach (var position in positions)
                {
                    adress += position + "\n";
                }
                return adress;

            }
            catch (Exception)
            {

                return "";
            }
        }
    }
}

/*
 * Shows a list of GPS track records as numbered pins on a street map, and the map replaces the
 * page content. The constructor stores the list and starts GetPosition without awaiting it.
 * GetPosition checks the location permission and then calls CreateMap inside a try block. If
 * building the map fails, a location-not-found message is shown instead.
 */
using PriroVik.EntityMain.User;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Permissions = Xamarin.Essentials.Permissions;
using PriroVik.CustomControls;
using Xamarin.Forms.Maps;
using Map = Xamarin.Forms.Maps.Map;

namespace PriroVik.Views.Report.Reports.OtherReport
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SalesmanGPSReport :mContentPage
	{
        Geocoder geoCoder;

        /// <summary>
        /// Kept from construction for CreateMap. A null or empty list leaves the page's XAML
        /// content unchanged.
        /// </summary>
        IList<eGpsTrack> _GpsList;
        public SalesmanGPSReport (IList<eGpsTrack> GpsList)
		{
            _GpsList = GpsList;
			InitializeComponent ();
            Title = MobileLanguages.Language.Customer.lngCustomer.Gps;
            // Hidden first so the indicator stays off when permission is denied. It is only shown
            // once permission is granted.
            Helper.sData.hideIndicator(indicator);
            // The constructor returns as soon as the permission check inside GetPosition starts
            // awaiting.
            GetPosition();
        }

        private async void GetPosition()
        {
            var status = await Helper.CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());
            if (status != PermissionStatus.Granted)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.LocationPermissionRequried);
                return;
            }
            Helper.sData.showIndicator(indicator);
            try
            {
                // A bad coordinate string and an empty pin collection both end up in the catch
                // below.
                CreateMap();
            }
            catch (Exception ex)
            {
                Helper.sData.ShortMessage(MobileLanguages.Language.Customer.lngCustomerMessage.LocationNotFound);
            }
            Helper.sData.hideIndicator(indicator);
        }

        private void CreateMap()
        {
            if (_GpsList != null && _GpsList.Count > 0)
            {
                geoCoder = new Geocoder();
                Map Map = new Map()
                {
                    HasScrollEnabled = true,
                    HasZoomEnabled = true,
                    IsShowingUser = true,
                    MapType = MapType.Street
                };


                for (int i = 0; i < _GpsList.Count; i++)
                {
                    // Entries missing either coordinate get no pin, but i still counts them, so
                    // pin numbers follow list positions. For example, if entry 2 is blank, the
                    // pins read 1 and 3.
                    if (!string.IsNullOrWhiteSpace(_GpsList[i].Latitude) && !string.IsNullOrWhiteSpace(_GpsList[i].Longtitude))
                    {
                        // For index 0 with ModuleName Sale, TrackTime 10:15 and CustomerName X,
                        // the label reads "1 -Sale - " followed by the localized hour text, " :
                        // 10:15 - X".
                        Pin customerPin = new Pin()
                        {
                            Type = PinType.Generic,
                            Address = _GpsList[i].Address,
                            Label = (i + 1).ToString() + " -" +_GpsList[i].ModuleName  + " - " + MobileLanguages.Language.Report.lngReport.Hour +" : " + _GpsList[i].TrackTime + " - " + _GpsList[i].CustomerName,
                            Position = new Position(Convert.ToDouble(_GpsList[i].Latitude, Helper.sData.numberFormat), Convert.ToDouble(_GpsList[i].Longtitude, Helper.sData.numberFormat))
                        };
                        Map.Pins.Add(customerPin);
                        customerPin.MarkerClicked += customerPin_Clicked;
                    }
                }

                // Centres the map on the first placed pin with a 10 km radius. If no pin was
                // placed, Pins[0] throws and GetPosition shows the not-found message.
                Map.MoveToRegion(MapSpan.FromCenterAndRadius(Map.Pins[0].Position, Distance.FromMeters(10000)));
                this.Content = Map;
            }

        }

        /// <summary>
        /// Attached to every pin as it is added; sender is the pin that was tapped.
        /// </summary>
        void customerPin_Clicked(object sender, EventArgs e)
        {
            Pin pina = (Pin)sender;
            
        }
    }
}

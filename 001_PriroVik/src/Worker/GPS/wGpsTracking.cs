/*
 * Reads the device position, turns it into a text address, stores it as a new local track row,
 * then uploads every stored row to the server. SaveGPSLocation fills the caller's record and
 * passes it to SaveGpsInfo. SaveGpsInfo copies it into a fresh row stamped with the current date,
 * time and salesman code, inserts it and calls GpsTransfer. A row is deleted locally only after
 * the server reports success, so unsent rows stay queued for later calls.
 */
using PriroVik.Helper;
using PriroVik.Model.GPS;
using PriroVik.SQLiteManager.GPS;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace PriroVik.Worker.GPS
{
    public class wGpsTracking : WorkerBase
    {
        /// <summary>
        /// Holds the record being filled so the catch block can still reach it after a partial
        /// failure.
        /// </summary>
        eGpsTrack _GpsInfo;

        public async Task SaveGPSLocation(eGpsTrack GpsInfo)
        {
            _GpsInfo = GpsInfo;

            try
            {
                var status = await CheckPermission.Check<Permissions.LocationWhenInUse>(new Permissions.LocationWhenInUse());

                // Without permission nothing is stored, and rows queued earlier are not sent
                // either.
                if (status != PermissionStatus.Granted)
                    return;


                var position = await LocationInfo.GetLocation();
                if (position == null) return;

                // Coordinates are stored as strings using sData.numberFormat.
                _GpsInfo.Latitude = position.Latitude.ToString(sData.numberFormat);
                _GpsInfo.Longtitude = position.Longitude.ToString(sData.numberFormat);

                await Task.Delay(50);

                var Adress = await Geocoding.GetPlacemarksAsync(position.Latitude, position.Longitude);
                if (Adress == null || Adress.Count() == 0)
                {
                    _GpsInfo.Address = "";
                }
                else
                {
                    Placemark placemark = Adress.FirstOrDefault();
                    // Only the first placemark is used. Null parts join as empty text, so the
                    // spaces and slashes still appear.
                    if (placemark != null)
                        _GpsInfo.Address = placemark.Locality + " " + placemark.Thoroughfare + " " + placemark.SubAdminArea + "/" + placemark.AdminArea + "/" + placemark.CountryName;
                    else
                        _GpsInfo.Address = "";
                }

                await Task.Delay(20);

                await SaveGpsInfo(_GpsInfo);
            }
            catch (Exception)
            {
                // If the failure came before both coordinates were set, the exception goes to the
                // caller. Otherwise, for example when geocoding fails, the position is saved with
                // an empty address.
                if (string.IsNullOrEmpty(_GpsInfo?.Latitude) || string.IsNullOrEmpty(_GpsInfo.Longtitude))
                    throw;

                _GpsInfo.Address = "";
                await SaveGpsInfo(_GpsInfo);
            }
        }

        async Task SaveGpsInfo(eGpsTrack Info)
        {
            // Exceptions from the insert or the transfer are swallowed, so SaveGPSLocation returns
            // normally.
            try
            {
                using (var gpsLocal = new GpsTracking())
                {
                    var GPSinfo = new eGpsTrack();

                    GPSinfo.Latitude = Info.Latitude;
                    GPSinfo.Longtitude = Info.Longtitude;

                    GPSinfo.TrackDate = DateTime.Now.Date;
                    // Hour and minute are padded to two digits, so 9:05 becomes "09:05".
                    var sura = DateTime.Now.Hour.ToString().Length > 1 ? DateTime.Now.Hour.ToString() : "0" + DateTime.Now.Hour.ToString();
                    var dkka = DateTime.Now.Minute.ToString().Length > 1 ? DateTime.Now.Minute.ToString() : "0" + DateTime.Now.Minute.ToString();

                    GPSinfo.TrackTime = sura + ":" + dkka;
                    GPSinfo.UserName = sData.ActiveUser.UserDetail.Salesman.CODE;
                    GPSinfo.IsTransferred = false;
                    GPSinfo.Address = Info.Address;
                    GPSinfo.CustomerName = Info.CustomerName;
                    GPSinfo.ModuleName = Info.ModuleName;
                    GPSinfo.RefNo = Info.RefNo;

                    gpsLocal.Insert(GPSinfo);

                    await Task.Delay(20);

                    await GpsTransfer();
                }
            }
            catch (Exception)
            {

            }
        }

        async Task GpsTransfer()
        {
            using (var localLayer = new GpsTracking())
            using (var service = new Services.User.UserService())
            {
                // When the server is unreachable, nothing is sent and the rows stay stored.
                if (await sData.isServerConnected())
                {
                    var returnList = localLayer.GetAllGPS();
                    if (returnList != null && returnList.Count > 0)
                    {
                        try
                        {
                            // Rows are sent one at a time. An exception stops the loop, and the
                            // remaining rows wait for a later call.
                            for (int i = 0; i < returnList.Count; i++)
                            {
                                var GPS = returnList[i];

                                var returnInfo = await service.SaveGPS(GPS);
                                if (returnInfo.IsSucceeded)
                                    localLayer.Delete(GPS);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }
    }
}

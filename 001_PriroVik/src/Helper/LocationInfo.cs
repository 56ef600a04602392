/*
 * Gets the device location by first asking for best accuracy with a 50-second timeout. If that
 * yields nothing, it retries at medium accuracy with the default timeout. Any exception gives
 * null.
 */
using Xamarin.Essentials;
using System.Threading.Tasks;
using System;

namespace PriroVik.Helper
{
   public class LocationInfo
    {
        public static async Task<Location> GetLocation()
        {
            try
            {
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest
                {
                    DesiredAccuracy = GeolocationAccuracy.Best,
                    Timeout = TimeSpan.FromSeconds(50)
                });

                // A null result means no fix was obtained, and the second request may also return
                // null.
                if (location == null)
                {
                    location = await Geolocation.GetLocationAsync(new GeolocationRequest
                    {
                        DesiredAccuracy = GeolocationAccuracy.Medium,
                    });
                }

                return location;
            }
            catch (Exception)
            {
                return null;
            }

        }
    }
}

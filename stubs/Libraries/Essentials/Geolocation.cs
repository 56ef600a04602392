// Stand-in for Xamarin.Essentials location (Location, Geolocation, GeolocationRequest, Geocoding, Placemark): the device sets the position and the places it knows through public statics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum DistanceUnits
    {
        Kilometers,
        Miles
    }

    public enum GeolocationAccuracy
    {
        Default,
        Lowest,
        Low,
        Medium,
        High,
        Best
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        /// <summary>Great-circle (haversine) distance between two points.</summary>
        public static double CalculateDistance(Location locationStart, Location locationEnd, DistanceUnits units)
        {
            const double earthRadiusKm = 6371.0;
            double dLat = ToRadians(locationEnd.Latitude - locationStart.Latitude);
            double dLon = ToRadians(locationEnd.Longitude - locationStart.Longitude);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(locationStart.Latitude)) * Math.Cos(ToRadians(locationEnd.Latitude)) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double km = earthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return units == DistanceUnits.Miles ? km / 1.609344 : km;
        }

        static double ToRadians(double degrees) => degrees * Math.PI / 180.0;

        public override string ToString() => $"Latitude: {Latitude}, Longitude: {Longitude}";
    }

    public class GeolocationRequest
    {
        public TimeSpan Timeout { get; set; }
        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>The device's position (null while the device has no fix); the console device sets it ("gps LAT LON").</summary>
        public static Location CurrentLocation { get; set; }

        /// <summary>
        /// Ignores the request's timeout and accuracy and returns a copy of CurrentLocation, so
        /// later changes to that static do not reach the caller; Xamarin.Essentials asks the
        /// platform location service instead.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var here = CurrentLocation;
            return Task.FromResult(here == null ? null : new Location(here.Latitude, here.Longitude));
        }
    }

    public class Placemark
    {
        public Location Location { get; set; }
        public string CountryName { get; set; }
        public string FeatureName { get; set; }
        public string SubLocality { get; set; }
        public string Thoroughfare { get; set; }
        public string Locality { get; set; }
        public string AdminArea { get; set; }
        public string SubAdminArea { get; set; }
    }

    public static class Geocoding
    {
        /// <summary>The addresses the device knows, each with its location; a reverse look-up gives the nearest one within 50 km, else none.</summary>
        public static List<Placemark> KnownPlacemarks { get; } = new List<Placemark>();

        /// <summary>
        /// Searches only KnownPlacemarks and skips entries without a Location, returning zero or
        /// one result, whereas Xamarin.Essentials asks the platform geocoder, which can return
        /// several.
        /// </summary>
        public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude)
        {
            var here = new Location(latitude, longitude);
            var found = KnownPlacemarks
                .Where(p => p.Location != null)
                .Select(p => new { Placemark = p, Km = Location.CalculateDistance(here, p.Location, DistanceUnits.Kilometers) })
                .Where(p => p.Km <= 50)
                .OrderBy(p => p.Km)
                .Select(p => p.Placemark)
                .Take(1)
                .ToList();
            return Task.FromResult<IEnumerable<Placemark>>(found);
        }
    }
}

// Stand-in for Xamarin.Forms.Maps (Map, Pin, Position, MapSpan, Distance, Geocoder): a plain view holding its pins and region; no map is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// Keeps map state as plain values: pins sit in an observable list, a region exists only after
    /// MoveToRegion, and pin taps arrive only through SendMarkerClick.
    /// </summary>
    public enum MapType { Street, Satellite, Hybrid }

    public enum PinType { Generic, Place }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90.0), 90.0);
            Longitude = Math.Min(Math.Max(longitude, -180.0), 180.0);
        }

        public double Latitude { get; }
        public double Longitude { get; }

        public override string ToString() => Latitude.ToString(CultureInfo.InvariantCulture) + "," + Longitude.ToString(CultureInfo.InvariantCulture);
    }

    public struct Distance
    {
        public Distance(double meters) { Meters = meters; }

        public double Meters { get; }

        public static Distance FromMeters(double meters) => new Distance(meters);
    }

    public sealed class MapSpan
    {
        const double MetersPerDegree = 111320.0;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        /// <summary>
        /// Both spans use one figure, 2 × radius ÷ 111320, so a 1113.2 m radius gives 0.02 degrees
        /// of latitude and of longitude at any latitude, whereas Xamarin.Forms.Maps widens the
        /// longitude span away from the equator.
        /// </summary>
        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            double degrees = 2 * radius.Meters / MetersPerDegree;
            return new MapSpan(center, degrees, degrees);
        }
    }

    public class PinClickedEventArgs : EventArgs { }

    public class Pin : Element
    {
        public static readonly BindableProperty TypeProperty = BindableProperty.Create(nameof(Type), typeof(PinType), typeof(Pin), PinType.Generic);
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(Position), typeof(Pin), default(Position));
        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address), typeof(string), typeof(Pin), string.Empty);
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(Pin), default(string));

        public PinType Type { get => (PinType)GetValue(TypeProperty); set => SetValue(TypeProperty, value); }
        public Position Position { get => (Position)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public string Address { get => (string)GetValue(AddressProperty); set => SetValue(AddressProperty, value); }
        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public event EventHandler Clicked;
        public event EventHandler<PinClickedEventArgs> MarkerClicked;

        /// <summary>The user taps the pin's marker.</summary>
        public void SendMarkerClick()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            MarkerClicked?.Invoke(this, new PinClickedEventArgs());
        }
    }

    public class Map : View
    {
        public static readonly BindableProperty MapTypeProperty = BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);
        public static readonly BindableProperty IsShowingUserProperty = BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);
        public static readonly BindableProperty HasScrollEnabledProperty = BindableProperty.Create(nameof(HasScrollEnabled), typeof(bool), typeof(Map), true);
        public static readonly BindableProperty HasZoomEnabledProperty = BindableProperty.Create(nameof(HasZoomEnabled), typeof(bool), typeof(Map), true);

        readonly ObservableCollection<Pin> pins = new ObservableCollection<Pin>();

        public MapType MapType { get => (MapType)GetValue(MapTypeProperty); set => SetValue(MapTypeProperty, value); }
        public bool IsShowingUser { get => (bool)GetValue(IsShowingUserProperty); set => SetValue(IsShowingUserProperty, value); }
        public bool HasScrollEnabled { get => (bool)GetValue(HasScrollEnabledProperty); set => SetValue(HasScrollEnabledProperty, value); }
        public bool HasZoomEnabled { get => (bool)GetValue(HasZoomEnabledProperty); set => SetValue(HasZoomEnabledProperty, value); }

        public IList<Pin> Pins => pins;

        /// <summary>The region last moved to (null before any move).</summary>
        public MapSpan VisibleRegion { get; private set; }

        /// <summary>
        /// The region is set at once here; in Xamarin.Forms.Maps, VisibleRegion follows the
        /// platform map after it has moved.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan ?? throw new ArgumentNullException(nameof(mapSpan));
            OnPropertyChanged(nameof(VisibleRegion));
        }
    }

    public class Geocoder
    {
        /// <summary>Addresses come from the places the device knows (Xamarin.Essentials.Geocoding.KnownPlacemarks).</summary>
        public async Task<IEnumerable<string>> GetAddressesForPositionAsync(Position position)
        {
            var placemarks = await Xamarin.Essentials.Geocoding.GetPlacemarksAsync(position.Latitude, position.Longitude);
            return placemarks.Select(p => string.Join(", ", new[] { p.Thoroughfare, p.SubLocality, p.Locality, p.AdminArea, p.CountryName }
                                                                .Where(s => !string.IsNullOrWhiteSpace(s)))).ToList();
        }
    }
}

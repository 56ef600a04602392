// The PriroVik service replacement: the GPS trail call (User/SaveGPS).
using System.Globalization;
using Newtonsoft.Json;
using PriroVik.Model;
using eGpsTrack = PriroVik.Model.GPS.eGpsTrack;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region GPS

        /// <summary>
        /// User/SaveGPS (eGpsTrack): keeps a point of the salesman's trail (saved with a collection, stock fiche or
        /// delivery). The point carries no company (UserName is the salesman code), so none is looked up; a point
        /// without user or with a latitude/longitude that is no number is refused.
        /// </summary>
        [Call("User/SaveGPS")]
        private eOperationResult<object> SaveGPS(string body)
        {
            var t = JsonConvert.DeserializeObject<eGpsTrack>(body ?? "");
            var lang = LanguageOf(body);
            if (t == null || string.IsNullOrWhiteSpace(t.UserName) || !Coordinate(t.Latitude, 90) || !Coordinate(t.Longtitude, 180))
                return Failed(Messages.BadRequest(lang));
            return Ok(_store.AddGpsTrack(t), "OK");
        }

        /// <summary>A coordinate as the app writes it (its number format: a comma or a point) within ±limit.</summary>
        private static bool Coordinate(string text, double limit)
        {
            return double.TryParse((text ?? "").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) && v >= -limit && v <= limit;
        }

        #endregion
    }
}

// The PriroVik service replacement: the GPS trail of the salesmen (the points the app sends with User/SaveGPS).
using System;
using System.Collections.Generic;
using System.Linq;
using eGpsTrack = PriroVik.Model.GPS.eGpsTrack;

namespace PriroVikService
{
    public partial class Store
    {
        /// <summary>
        /// Keeps one point of the trail in Service.db3 (the app's point names no company: UserName is the salesman
        /// code, TrackDate the day, TrackTime HH:mm). The same point sent again (user, day, time, place, module) is kept once.
        /// </summary>
        public eGpsTrack AddGpsTrack(eGpsTrack t)
        {
            lock (_lock)
                using (var db = OpenService())
                {
                    var same = LocalSchema.Read<eGpsTrack>(db).FirstOrDefault(x => x.UserName == t.UserName && x.TrackDate.Date == t.TrackDate.Date
                        && x.TrackTime == t.TrackTime && x.Latitude == t.Latitude && x.Longtitude == t.Longtitude && x.ModuleName == t.ModuleName && x.CustomerName == t.CustomerName);
                    if (same != null)
                        return same;
                    t.ID = 0;
                    t.IsTransferred = true;
                    db.Insert(t);
                    return t;
                }
        }

        /// <summary>The trail of a salesman (UserName = salesman code; every salesman when empty) on a day, in time order.</summary>
        public List<eGpsTrack> GpsTracks(string userName, DateTime day)
        {
            lock (_lock)
                using (var db = OpenService())
                    return LocalSchema.Read<eGpsTrack>(db)
                        .Where(x => (string.IsNullOrWhiteSpace(userName) || string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase)) && x.TrackDate.Date == day.Date)
                        .OrderBy(x => x.TrackTime, StringComparer.Ordinal).ThenBy(x => x.ID).ToList();
        }
    }
}

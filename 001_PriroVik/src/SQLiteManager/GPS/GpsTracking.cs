/*
 * Stores GPS track points in a local SQLite file, GpsTrack.db3, under the login database path, and
 * creates the eGpsTrack table on construction. Insert first asks isExistGPS for a matching row and
 * writes only when none is found. GetAllGPS returns points not yet transferred, and Delete removes
 * one point by its ID. Each database call runs under a per-instance lock, and errors are swallowed
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.Helper;
using SQLite;
using Xamarin.Forms;

using PriroVik.Model.GPS;


namespace PriroVik.SQLiteManager.GPS
{
    public class GpsTracking:WorkerBase
    {
        private SQLiteConnection _sqLiteConnection;

        private object locker = new object();

        public GpsTracking()
        {
            string _path = "GpsTrack.db3";
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.LoginDBPath(), _path);
            lock (locker)
            {
                _sqLiteConnection.CreateTable<eGpsTrack>();
            }
        }

        public void Insert(eGpsTrack GPS)
        {
            try
            {
                // A point counts as a duplicate when address, latitude, longitude, date, time and
                // user name all match; ID and IsTransferred are not compared.
                eGpsTrack findGps = isExistGPS(GPS);
                if (findGps == null)
                {
                    lock (locker)
                    {
                        _sqLiteConnection.Insert(GPS);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Delete(eGpsTrack s)
        {
            // Only the primary key is used, so the other fields of the passed object play no part
            // in the delete.
            int key = s.ID;
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Delete<eGpsTrack>(key);
                }
            }
            catch (Exception)
            {
            }
        }

        public eGpsTrack isExistGPS(eGpsTrack GPS)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eGpsTrack>().Where(f =>
                    f.Address == GPS.Address &&
                    f.Latitude == GPS.Latitude &&
                    f.Longtitude == GPS.Longtitude &&
                    f.TrackDate == GPS.TrackDate &&
                    f.TrackTime == GPS.TrackTime &&
                    f.UserName == GPS.UserName).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                // Insert treats this null the same as "no match", so a failed lookup still leads
                // to an insert attempt.
                return null;
            }
        }

        public List<eGpsTrack> GetAllGPS()
        {
            try
            {
                lock (locker)
                {
                    // Only rows with IsTransferred false are returned; null means the read failed.
                    return _sqLiteConnection.Table<eGpsTrack>().Where(f => f.IsTransferred == false).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }

        }
    }
}

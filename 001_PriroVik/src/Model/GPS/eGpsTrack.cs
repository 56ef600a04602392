/*
 * Adds an auto-increment SQLite key to the base GPS track entity and fills its defaults. The
 * defaults are English language, empty names, coordinates "0", not transferred, and the current
 * date and time.
 */
using MobileLanguages;
using System;

namespace PriroVik.Model.GPS
{
    public class eGpsTrack : PriroVik.EntityMain.User.eGpsTrack
    {
        private int _ID;

        [SQLite.PrimaryKey,SQLite.AutoIncrement]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }

        public eGpsTrack()
        {
            this.Language = Languages.ENGLISH;
            this.ID = 0;
            this.UserName = "";
            this.TrackDate = System.DateTime.Now.Date;
            // The hour and minute are not zero-padded here, so 9:05 is stored as "9:5".
            this.TrackTime = System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString();
            this.Latitude = "0";
            this.Longtitude = "0";
            this.Address = "";
            this.IsTransferred = false;
            ModuleName = "";
            RefNo = 0;
            CustomerName = "";
        }
    }
}

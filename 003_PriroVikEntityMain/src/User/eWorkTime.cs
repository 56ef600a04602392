/*
 * Describes one day's work time as a day label, an availability flag, and start and end times kept
 * as strings; the Serializable attribute lets runtime serializers that honour it persist the
 * private fields.
 */
using System;

namespace PriroVik.EntityMain.User
{
    [Serializable]
    public class eWorkTime
    {
        public eWorkTime()
        {
            this.IsDayAwaliable = false;
            this.Day = "";
            // The defaults "00:00:00" and "23:59:59" cover a whole day, but the times are plain
            // strings that are never parsed, so their format is up to the caller.
            this.StartTime = "00:00:00";
            this.EndTime = "23:59:59";
        }

        private bool _isDayAwaliable;
        public bool IsDayAwaliable
        {
            get { return _isDayAwaliable; }
            set { _isDayAwaliable = value; }
        }

        private string _Day;
        public string Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        private string _StartTime;
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        private string _EndTime;
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

    }
}

/*
 * Holds one visit record as plain mutable data: identity, language, a byte payload, status, start
 * and end date and time strings, company and salesman, customer and address, coordinates,
 * attachment text, the Root flags and a list of custom areas. The constructor fills most members
 * with neutral values. Most string getters turn a stored null into "", so readers of those
 * properties get an empty string rather than null. Nothing in the type validates or links values,
 * and each setter stores what it is given.
 */
using System;
using System.Collections.Generic;
using MobileLanguages;

namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public class eAdvancedVisit
    {
        private int _ID;

        private Languages _Language;

        /// <summary>
        /// Content is never set by the constructor, so it stays null until assigned. The getter
        /// hands back the stored array reference itself, so writes through it change this object's
        /// bytes.
        /// </summary>
        private byte[] _Content;

        /// <summary>
        /// The constructor leaves this list null, so iterating it before a list is assigned throws
        /// NullReferenceException.
        /// </summary>
        private List<eAdvancedVisitCustomArea> _CustomDefinedAreas;

        private int _Status;

        /// <summary>
        /// Dates and times are kept as strings, so nothing enforces their format. The constructor
        /// sets only the two dates, and the time strings start empty.
        /// </summary>
        private string _StartDate;

        private string _StartTime;

        private string _EndDate;

        private string _EndTime;

        private int _CompanyID;

        private int _SalesmanID;

        private string _SalesmanName;

        private string _CustomerCode;

        private string _CustomerName;

        private string _Address;

        private string _Latitude;

        private string _Longtitude;

        private string _Attacments;

        private bool _RootEnable;

        private bool _RootOrderEnable;

        private int _RootOrderNumber;

        private string _RootUserCode;

        private string _UpdateInfo;

        private string _UpdateLocation;

        private string _KeyCode;

        /// <summary>
        /// Assigns every member except Content and the four Root members. Those keep their field
        /// defaults: null, false, false, 0 and null for RootUserCode.
        /// </summary>
        public eAdvancedVisit()
        {
            this.ID = 0;
            this.Language = Languages.TURKISH;
            this.Status = 0;
            // Both dates start as today's local date in zero-padded year-month-day form, so
            // StartDate equals EndDate on a new object. The zero padding also makes ordinal string
            // order match date order.
            this.StartDate = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            this.EndDate = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            this.CompanyID = 0;
            this.SalesmanID = 0;
            this.SalesmanName = "";
            this.CustomerCode = "";
            this.StartTime = "";
            this.EndTime = "";
            this.CustomerName = "";
            this.Address = "";
            this.Latitude = "";
            this.Longtitude = "";
            this.Attacments = "";
            this.UpdateInfo = "";
            this.UpdateLocation = "";
            this.CustomDefinedAreas = null;
            this.KeyCode = "";
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public Languages Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        public byte[] Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        public List<eAdvancedVisitCustomArea> CustomDefinedAreas
        {
            get { return _CustomDefinedAreas; }
            set { _CustomDefinedAreas = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Unlike the time getters, StartDate and EndDate return the stored value as is, so a null
        /// assigned here reads back as null.
        /// </summary>
        public string StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        public string StartTime
        {
            // The guard acts only on read. After StartTime = null the field still holds null, but
            // every read yields "".
            get { return _StartTime != null ? _StartTime : ""; }
            set { _StartTime = value; }
        }

        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        public string EndTime
        {
            get { return _EndTime != null ? _EndTime : ""; }
            set { _EndTime = value; }
        }

        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        public int SalesmanID
        {
            get { return _SalesmanID; }
            set { _SalesmanID = value; }
        }

        public string SalesmanName
        {
            get { return _SalesmanName != null ? _SalesmanName : ""; }
            set { _SalesmanName = value; }
        }

        public string CustomerCode
        {
            get { return _CustomerCode != null ? _CustomerCode : ""; }
            set { _CustomerCode = value; }
        }

        public string CustomerName
        {
            get { return _CustomerName != null ? _CustomerName : ""; }
            set { _CustomerName = value; }
        }

        public string Address
        {
            get { return _Address != null ? _Address : ""; }
            set { _Address = value; }
        }

        public string Latitude
        {
            get { return _Latitude != null ? _Latitude : ""; }
            set { _Latitude = value; }
        }

        public string Longtitude
        {
            get { return _Longtitude != null ? _Longtitude : ""; }
            set { _Longtitude = value; }
        }

        public string Attacments
        {
            get { return _Attacments != null ? _Attacments : ""; }
            set { _Attacments = value; }
        }

        /// <summary>
        /// RootEnable, RootOrderEnable and RootOrderNumber are set independently, and nothing here
        /// ties the number to either flag.
        /// </summary>
        public bool RootEnable
        {
            get { return _RootEnable; }
            set { _RootEnable = value; }
        }

        public bool RootOrderEnable
        {
            get { return _RootOrderEnable; }
            set { _RootOrderEnable = value; }
        }

        public int RootOrderNumber
        {
            get { return _RootOrderNumber; }
            set { _RootOrderNumber = value; }
        }

        /// <summary>
        /// RootUserCode has neither a null guard nor a constructor default, so it reads null on a
        /// new object.
        /// </summary>
        public string RootUserCode
        {
            get { return _RootUserCode; }
            set { _RootUserCode = value; }
        }

        public string UpdateInfo
        {
            get { return _UpdateInfo != null ? _UpdateInfo : ""; }
            set { _UpdateInfo = value; }
        }

        public string UpdateLocation
        {
            get { return _UpdateLocation != null ? _UpdateLocation : ""; }
            set { _UpdateLocation = value; }
        }

        public string KeyCode
        {
            get { return _KeyCode != null ? _KeyCode : ""; }
            set { _KeyCode = value; }
        }
    } 
}

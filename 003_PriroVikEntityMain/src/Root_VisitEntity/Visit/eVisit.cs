/*
 * Carries one visit as a mutable record: company, salesman and customer fields, place and
 * coordinates as text, department and project, named people, type, notes, attachment text, status,
 * route fields (RootEnable, RootOrderEnable, RootOrderNumber, RootUserCode), update info and a
 * Content byte array. Dates and times are kept as strings, and the constructor writes StartDate
 * and EndDate as today in yyyy-MM-dd form. Most string getters turn a null field into "" without
 * storing it, but StartDate, EndDate and RootUserCode return their field as is. The properties run
 * no checks, so any value that is set is kept.
 */
using System;
using MobileLanguages;

namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public class eVisit
    {
        #region private field

        /// <summary>
        /// Status is an int kept apart from the VisitStatus string; this class links neither to the
        /// other, so setting one leaves the other unchanged.
        /// </summary>
        private int _Status;
        private Languages _Language;
        /// <summary>
        /// Content holds the array reference itself: the getter hands out that same array, so a
        /// caller that changes its bytes also changes this visit's content.
        /// </summary>
        private byte[] _Content;
        private int _ID;
        private int _CompanyID;
        /// <summary>
        /// StartDate and EndDate are text, not DateTime; nothing here parses them or checks that
        /// EndDate is not before StartDate.
        /// </summary>
        private string _StartDate;
        private string _EndDate;
        private int _SalesmanID;
        private string _SalesmanName;
        private string _CustomerCode;
        /// <summary>
        /// StartTime and EndTime are separate from the dates and start as "", so a new visit has a
        /// date but no time.
        /// </summary>
        private string _StartTime;
        private string _EndTime;
        private string _CustomerName;
        private string _City;
        private string _Town;
        private string _Country;
        private string _Address;
        /// <summary>
        /// Latitude and Longtitude are free text with no range or format check; "" means no
        /// coordinate has been set.
        /// </summary>
        private string _Latitude;
        private string _Longtitude;
        private string _Department;
        private string _Project;
        private string _AuthorizedPerson;
        private string _ReferencedPerson;
        private string _VisitType;
        private string _CustomerType;
        /// <summary>
        /// Attacments is a single string, and this class neither splits it nor joins values into
        /// it.
        /// </summary>
        private string _Attacments;
        private string _Notes;
        private string _Notes2;
        private string _VisitStatus;
        /// <summary>
        /// RootEnable, RootOrderEnable and RootOrderNumber share their names and their defaults
        /// (false, false, 0) with eVisitSP.
        /// </summary>
        private bool _RootEnable;
        private bool _RootOrderEnable;
        private int _RootOrderNumber;
        private string _RootUserCode;
        private string _UpdateInfo;
        private string _UpdateLocation;

        #endregion

        #region properties

        public int Status
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        /// <summary>
        /// Language is stored as given, with no check that the value names a defined Languages
        /// member.
        /// </summary>
        public Languages Language
        {
            get
            {
                return _Language;
            }

            set
            {
                _Language = value;
            }
        }

        public byte[] Content
        {
            get
            {
                return _Content;
            }

            set
            {
                _Content = value;
            }
        }

        public int ID
        {
            get
            {
                return _ID;
            }

            set
            {
                _ID = value;
            }
        }

        public int CompanyID
        {
            get
            {
                return _CompanyID;
            }

            set
            {
                _CompanyID = value;
            }
        }

        public string StartDate
        {
            get
            {
                // StartDate has no null guard, unlike most strings here, so setting null reads
                // back null.
                return _StartDate;
            }

            set
            {
                _StartDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return _EndDate;
            }

            set
            {
                _EndDate = value;
            }
        }

        public int SalesmanID
        {
            get
            {
                return _SalesmanID;
            }

            set
            {
                _SalesmanID = value;
            }
        }

        public string SalesmanName
        {
            get
            {
                // Returns "" for a null field but leaves the field null, because only the setter
                // ever writes it. The same null-to-"" rule repeats in the string getters below,
                // except RootUserCode.
                if (_SalesmanName == null)
                    return "" ;
                else
                    return _SalesmanName;

            }

            set
            {
                _SalesmanName = value;
            }
        }

        public string CustomerCode
        {
            get
            {
                if (_CustomerCode == null)
                    return "";
                else
                    return _CustomerCode;

            }

            set
            {
                _CustomerCode = value;
            }
        }

        public string StartTime
        {
            get
            {
                if (_StartTime == null)
                    return "";
                else
                    return _StartTime;

            }

            set
            {
                _StartTime = value;
            }
        }

        public string EndTime
        {
            get
            {
                if (_EndTime == null)
                    return "";
                else
                    return _EndTime;

            }

            set
            {
                _EndTime = value;
            }
        }

        public string CustomerName
        {
            get
            {
                if (_CustomerName == null)
                    return "";
                else
                    return _CustomerName;

            }

            set
            {
                _CustomerName = value;
            }
        }

        public string City
        {
            get
            {
                if (_City == null)
                    return "";
                else
                    return _City;

            }

            set
            {
                _City = value;
            }
        }

        public string Town
        {
            get
            {
                if (_Town == null)
                    return "";
                else
                    return _Town;

            }

            set
            {
                _Town = value;
            }
        }

        public string Country
        {
            get
            {
                if (_Country == null)
                    return "";
                else
                    return _Country;

            }

            set
            {
                _Country = value;
            }
        }

        public string Address
        {
            get
            {
                if (_Address == null)
                    return "";
                else
                    return _Address;

            }

            set
            {
                _Address = value;
            }
        }

        public string Latitude
        {
            get
            {
                // For example, a field set to null reads back as "", while a field set to "41.0"
                // reads back "41.0" unchanged, with no numeric parsing.
                if (_Latitude == null)
                    return "";
                else
                    return _Latitude;

            }

            set
            {
                _Latitude = value;
            }
        }

        public string Longtitude
        {
            get
            {
                if (_Longtitude == null)
                    return "";
                else
                    return _Longtitude;

            }

            set
            {
                _Longtitude = value;
            }
        }

        public string Department
        {
            get
            {
                if (_Department == null)
                    return "";
                else
                    return _Department;

            }

            set
            {
                _Department = value;
            }
        }

        public string Project
        {
            get
            {
                if (_Project == null)
                    return "";
                else
                    return _Project;

            }

            set
            {
                _Project = value;
            }
        }

        public string AuthorizedPerson
        {
            get
            {
                if (_AuthorizedPerson == null)
                    return "";
                else
                    return _AuthorizedPerson;

            }

            set
            {
                _AuthorizedPerson = value;
            }
        }

        public string ReferencedPerson
        {
            get
            {
                if (_ReferencedPerson == null)
                    return "";
                else
                    return _ReferencedPerson;

            }

            set
            {
                _ReferencedPerson = value;
            }
        }

        public string VisitType
        {
            get
            {
                if (_VisitType == null)
                    return "";
                else
                    return _VisitType;

            }

            set
            {
                _VisitType = value;
            }
        }

        public string CustomerType
        {
            get
            {
                if (_CustomerType == null)
                    return "";
                else
                    return _CustomerType;

            }

            set
            {
                _CustomerType = value;
            }
        }

        public string Attacments
        {
            get
            {
                if (_Attacments == null)
                    return "";
                else
                    return _Attacments;

            }

            set
            {
                _Attacments = value;
            }
        }

        public string Notes
        {
            get
            {
                if (_Notes == null)
                    return "";
                else
                    return _Notes;

            }

            set
            {
                _Notes = value;
            }
        }

        public string Notes2
        {
            get
            {
                if (_Notes2 == null)
                    return "";
                else
                    return _Notes2;

            }

            set
            {
                _Notes2 = value;
            }
        }

        public string VisitStatus
        {
            get
            {
                if (_VisitStatus == null)
                    return "";
                else
                    return _VisitStatus;

            }

            set
            {
                _VisitStatus = value;
            }
        }

        public bool RootEnable
        {
            get
            {
                return _RootEnable;
            }

            set
            {
                _RootEnable = value;
            }
        }

        public bool RootOrderEnable
        {
            get
            {
                return _RootOrderEnable;
            }

            set
            {
                _RootOrderEnable = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including negative ones, and nothing here ties the number to
        /// RootOrderEnable.
        /// </summary>
        public int RootOrderNumber
        {
            get
            {
                return _RootOrderNumber;
            }

            set
            {
                _RootOrderNumber = value;
            }
        }

        public string RootUserCode
        {
            get
            {
                // Returns the field as stored, with no null mapping: it is "" after the
                // constructor, but a caller that sets null reads back null.
                return _RootUserCode;
            }

            set
            {
                _RootUserCode = value;
            }
        }

        public string UpdateInfo
        {
            get
            {
                if (_UpdateInfo == null)
                    return "";
                else
                    return _UpdateInfo;

            }

            set
            {
                _UpdateInfo = value;
            }
        }

        public string UpdateLocation
        {
            get
            {
                if (_UpdateLocation == null)
                    return "";
                else
                    return _UpdateLocation;

            }

            set
            {
                _UpdateLocation = value;
            }
        }
        #endregion

        public eVisit()
        {
            // Fills every field through its setter; the setters do no extra work, so the order of
            // these assignments does not matter.
            Status = 0;
            // Language 0 selects the Languages enum member whose value is 0.
            Language = 0;
            ID = 0;
            // Content is the only reference field left null, so a reader gets null, not an empty
            // array, until bytes are set.
            Content = null;
            CompanyID = 0;
            // DateTime.Now.Date is local midnight of today and the second .Date changes nothing;
            // ToString with yyyy-MM-dd gives a four-digit year, a two-digit month and a two-digit
            // day joined by hyphens, and EndDate gets the same text.
            StartDate = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            EndDate = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            SalesmanID = 0;
            SalesmanName = "";
            CustomerCode = "";
            StartTime = "";
            EndTime = "";
            CustomerName = "";
            City = "";
            Town = "";
            Country = "";
            Address = "";
            Latitude = "";
            Longtitude = "";
            Department = "";
            Project = "";
            AuthorizedPerson = "";
            ReferencedPerson = "";
            VisitType = "";
            CustomerType = "";
            Attacments = "";
            Notes = "";
            Notes2 = "";
            VisitStatus = "";
            // A new visit starts with all route options off, order number 0 and an empty
            // RootUserCode.
            RootEnable = false; 
            RootOrderEnable = false; 
            RootOrderNumber = 0; 
            RootUserCode = ""; 
            // UpdateInfo and UpdateLocation start as "" and, like the other guarded strings, read
            // back "" if they are later set to null.
            UpdateInfo = "";
            UpdateLocation = "";
        }
    }
}

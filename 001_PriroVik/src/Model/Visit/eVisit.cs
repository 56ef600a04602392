/*
 * Describes one customer visit that serves both as a SQLite row and as a grid row. sqlite-net
 * attributes mark the key, and a Report attribute on every property gives it a caption, format or
 * width, or marks it not visible. The constructor fills in defaults so a new visit is dated today
 * and has empty text fields. Most string getters turn a stored null into "", so those properties
 * never hand null to the row or the grid. StartDate, EndDate and RootUserCode return their raw
 * value.
 */
using System;
using PriroVik.Model.Report;
using SQLite;

namespace PriroVik.Model.Visit
{
    public class eVisit
    {
        /// <summary>
        /// Language defaults to TURKISH and the numeric Status, CompanyID and SalesmanID to 0. The
        /// Root values are left to their field defaults.
        /// </summary>
        public eVisit()
        {
            Language = MobileLanguages.Languages.TURKISH;
            ID = 0;
            Status = 0;
            // Each date takes today's date, with the time cut to midnight by .Date, and is turned
            // into text using the format string from Helper.sData.DateStringFormatForDatabase().
            // The dates are therefore stored as strings, and any code that parses them back
            // depends on that same format.
            StartDate = DateTime.Now.Date.ToString(Helper.sData.DateStringFormatForDatabase());
            EndDate = DateTime.Now.Date.ToString(Helper.sData.DateStringFormatForDatabase());
            CompanyID = 0;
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
            CustomerType = "";
            AuthorizedPerson = "";
            ReferencedPerson = "";
            VisitType = "";
            Notes = "";
            Notes2 = "";
            Project = "";
            VisitStatus = "";
            Attacments = "";
            UpdateInfo = "";
            UpdateLocation = "";
        }

        private int _ID;
        private MobileLanguages.Languages _Language;
        private int _Status;
        private string _StartDate;
        private string _StartTime;
        private string _EndDate;
        private string _EndTime;
        private string _VisitStatus;
        private string _Project;
        private string _ReferencedPerson;
        private int _CompanyID;
        private int _SalesmanID;
        private string _SalesmanName;
        private string _CustomerCode;
        private string _CustomerName;
        private string _City;
        private string _Town;
        private string _Country;
        private string _Address;
        private string _Latitude;
        private string _Longtitude;
        private string _Department;
        private string _AuthorizedPerson;
        private string _VisitType;
        private string _CustomerType;
        private string _Attacments;
        private string _Notes;
        private string _Notes2;
        /// <summary>
        /// None of the four Root fields is set by the constructor. RootEnable and RootOrderEnable
        /// start false, RootOrderNumber starts at 0 and RootUserCode starts null.
        /// </summary>
        private bool _RootEnable;
        private bool _RootOrderEnable;        
        private int _RootOrderNumber;
        private string _RootUserCode;
        private string _UpdateInfo;
        private string _UpdateLocation;



        /// <summary>
        /// ID carries two attribute lists. Report(IsVisible = false) marks it hidden, and
        /// PrimaryKey with AutoIncrement make it the SQLite key, which the constructor leaves at 0
        /// until insert.
        /// </summary>
        [Report(IsVisible = false)]
        [PrimaryKey, AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Language is an enum property of the row. sqlite-net stores enums as integers by default,
        /// so reordering the enum members changes how saved rows read back.
        /// </summary>
        [Report(IsVisible = false)]
        public MobileLanguages.Languages Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        [Report(IsVisible = false)]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// StartDate is a string, yet its column asks for DisplayFormat "dd-MM-yyyy" and
        /// FixedStyle.Left, the same settings as the Date column of the stock report lines.
        /// </summary>
        [Report(Caption = "StartingDate", FixedStyle = DevExpress.Mobile.DataGrid.FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public string StartDate
        {
            // There is no null guard here, unlike StartTime below, so assigning null makes
            // StartDate read null.
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        [Report(Caption = "StartingTime")]
        public string StartTime
        {
            // The constructor sets StartTime to "". This guard also covers a later null, such as a
            // row loaded with a NULL column.
            get
            {
                if (_StartTime != null)
                    return _StartTime;
                else return "";
            }
            set { _StartTime = value; }
        }


        [Report(Caption = "EndDate", DisplayFormat = "dd-MM-yyyy")]
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        [Report(Caption = "EndTime")]
        public string EndTime
        {
            get
            {
                if (_EndTime != null)
                    return _EndTime;
                else return "";
            }
            set { _EndTime = value; }
        }


        /// <summary>
        /// This text VisitStatus, captioned "Status", is separate from the hidden int Status above.
        /// Setting one does not change the other.
        /// </summary>
        [Report(Caption = "Status")]
        public string VisitStatus
        {
            get
            {
                if (_VisitStatus != null)
                    return _VisitStatus;
                else return "";
            }
            set { _VisitStatus = value; }
        }

        [Report(Caption = "ProjectCode")]
        public string Project
        {
            get
            {
                if (_Project != null)
                    return _Project;
                else return "";
            }
            set { _Project = value; }
        }

        [Report(Caption = "RefrencedPerson")]
        public string ReferencedPerson
        {
            get
            {
                if (_ReferencedPerson != null)
                    return _ReferencedPerson;
                else return "";
            }
            set { _ReferencedPerson = value; }
        }

        [Report(IsVisible = false)]
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        [Report(IsVisible = false)]
        public int SalesmanID
        {
            get { return _SalesmanID; }
            set { _SalesmanID = value; }
        }

        /// <summary>
        /// The column captioned "SalesmanCode" shows the SalesmanName text. The numeric SalesmanID
        /// is kept hidden.
        /// </summary>
        [Report(Caption = "SalesmanCode")]
        public string SalesmanName
        {
            get
            {
                if (_SalesmanName != null)
                    return _SalesmanName;
                else return "";
            }
            set { _SalesmanName = value; }
        }

        [Report(Caption = "Code")]
        public string CustomerCode
        {
            get
            {
                if (_CustomerCode != null)
                    return _CustomerCode;
                else return "";
            }
            set { _CustomerCode = value; }
        }

        /// <summary>
        /// Width 200 is the only width set in this class. Every other column keeps the attribute's
        /// default width of 0.
        /// </summary>
        [Report(Caption = "Name",Width = 200)]
        public string CustomerName
        {
            get
            {
                if (_CustomerName != null)
                    return _CustomerName;
                else return "";
            }
            set { _CustomerName = value; }
        }



        [Report(Caption = "City")]
        public string City
        {
            get
            {
                if (_City != null)
                    return _City;
                else return "";
            }
            set { _City = value; }
        }

        [Report(Caption = "Town")]
        public string Town
        {
            get
            {
                if (_Town != null)
                    return _Town;
                else return "";
            }
            set { _Town = value; }
        }

        [Report(Caption = "Country")]
        public string Country
        {
            get
            {
                if (_Country != null)
                    return _Country;
                else return "";
            }
            set { _Country = value; }
        }



        [Report(IsVisible = false)]
        public string Address
        {
            get
            {
                if (_Address != null)
                    return _Address;
                else return "";
            }
            set { _Address = value; }
        }

        /// <summary>
        /// The coordinates are kept as strings, default to "" and are marked hidden. Any numeric
        /// use requires parsing them first.
        /// </summary>
        [Report(IsVisible = false)]
        public string Latitude
        {
            get
            {
                if (_Latitude != null)
                    return _Latitude;
                else return "";
            }
            set { _Latitude = value; }
        }

        [Report(IsVisible = false)]
        public string Longtitude
        {
            get
            {
                if (_Longtitude != null)
                    return _Longtitude;
                else return "";
            }
            set { _Longtitude = value; }
        }


        [Report(Caption = "Department")]
        public string Department
        {
            get
            {
                if (_Department != null)
                    return _Department;
                else return "";
            }
            set { _Department = value; }
        }


        [Report(IsVisible = false)]
        public string AuthorizedPerson
        {
            get
            {
                if (_AuthorizedPerson != null)
                    return _AuthorizedPerson;
                else return "";
            }
            set { _AuthorizedPerson = value; }
        }

        [Report(Caption = "VisitReason")]
        public string VisitType
        {
            get
            {
                if (_VisitType != null)
                    return _VisitType;
                else return "";
            }
            set { _VisitType = value; }
        }

        [Report(Caption = "CustomerType")]
        public string CustomerType
        {
            get
            {
                if (_CustomerType != null)
                    return _CustomerType;
                else return "";
            }
            set { _CustomerType = value; }
        }


        /// <summary>
        /// sqlite-net uses the property name as the column name, so renaming Attacments or
        /// Longtitude would change the table column that saved rows are read from.
        /// </summary>
        [Report(IsVisible = false)]
        public string Attacments
        {
            get
            {
                if (_Attacments != null)
                    return _Attacments;
                else return "";
            }
            set { _Attacments = value; }
        }


        [Report(IsVisible = false)]
        public string Notes
        {
            get
            {
                if (_Notes != null)
                    return _Notes;
                else return "";
            }
            set { _Notes = value; }
        }


        [Report(IsVisible = false)]
        public string Notes2
        {
            get
            {
                if (_Notes2 != null)
                    return _Notes2;
                else return "";
            }
            set { _Notes2 = value; }
        }

        [Report(IsVisible = false)]
        public bool RootEnable
        {
            get { return _RootEnable; }
            set { _RootEnable = value; }
        }

        [Report(IsVisible = false)]
        public bool RootOrderEnable
        {

            get { return _RootOrderEnable; }
            set { _RootOrderEnable = value; }
        }

        [Report(IsVisible = false)]
        public int RootOrderNumber
        {
            get { return _RootOrderNumber; }
            set { _RootOrderNumber = value; }
        }

        /// <summary>
        /// RootUserCode has no null guard and is not set by the constructor, so a fresh visit
        /// returns null here.
        /// </summary>
        [Report(IsVisible = false)]
        public string RootUserCode
        {
            get { return _RootUserCode; }
            set { _RootUserCode = value; }
        }

        /// <summary>
        /// UpdateInfo and UpdateLocation are hidden text values that read "" after a null
        /// assignment.
        /// </summary>
        [Report(IsVisible = false)]
        public string UpdateInfo
        {
            get
            {
                if (_UpdateInfo != null)
                    return _UpdateInfo;
                else return "";
            }
            set { _UpdateInfo = value; }
        }


        [Report(IsVisible = false)]
        public string UpdateLocation
        {
            get
            {
                if (_UpdateLocation != null)
                    return _UpdateLocation;
                else return "";
            }
            set { _UpdateLocation = value; }
        }

    }
}

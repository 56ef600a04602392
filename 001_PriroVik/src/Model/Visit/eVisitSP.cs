/*
 * Carries a set of visit-related values with defaults: a visit ID, language, status, a date pair,
 * company, salesman, customer and address identifiers, an OnlyOwnFiches flag and the Root
 * settings. It has no SQLite or Report attributes. Unlike eVisit, it keeps its two dates as
 * DateTime rather than formatted text.
 */
using System;

namespace PriroVik.Model.Visit
{
   public class eVisitSP
    {
        /// <summary>
        /// Date1 and Date2 both start at today's date at midnight. AddressID starts at 1, whereas
        /// eRoot starts at 0. CustomerID and OnlyOwnFiches are not set here, so they start at 0 and
        /// false.
        /// </summary>
        public eVisitSP()
        {

            VisitID = 0;
            Language = MobileLanguages.Languages.TURKISH;
            Status = 0;
            Date1 = DateTime.Now.Date;
            Date2 = DateTime.Now.Date;
            CompanyID = 0;
            SalesmanID = 0;
            CustomerCode = "";
            AddressID = 1;
            RootEnable = false;
            RootOrderEnable = false;
            RootOrderNumber = 0;
        }

        private int _VisitID;
        private MobileLanguages.Languages _Language;
        private int _Status;
        private DateTime _Date1;
        private DateTime _Date2;
        private int _CompanyID;
        private int _SalesmanID;
        private int _CustomerID;
        private string _CustomerCode;
        private int _AddressID;
        private bool _OnlyOwnFiches;
        private bool _RootEnable;
        private bool _RootOrderEnable;
        private int _RootOrderNumber;


        public int VisitID
        {
            get { return _VisitID; }
            set { _VisitID = value; }
        }

        public MobileLanguages.Languages Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Nothing here keeps Date1 on or before Date2. Each can be set on its own to any value.
        /// </summary>
        public DateTime Date1
        {
            get { return _Date1; }
            set { _Date1 = value; }
        }

        public DateTime Date2
        {
            get { return _Date2; }
            set { _Date2 = value; }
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

        public int CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }


        /// <summary>
        /// CustomerCode is the only getter here with a null guard, so it reads "" after a null
        /// assignment.
        /// </summary>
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

        public int AddressID
        {
            get { return _AddressID; }
            set { _AddressID = value; }
        }


        public bool OnlyOwnFiches
        {
            get { return _OnlyOwnFiches; }
            set { _OnlyOwnFiches = value; }
        }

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

        /// <summary>
        /// RootOrderNumber defaults to 0, and RootEnable and RootOrderEnable default to false.
        /// These match the defaults of eVisit's properties with the same names.
        /// </summary>
        public int RootOrderNumber
        {
            get { return _RootOrderNumber; }
            set { _RootOrderNumber = value; }
        }


    }




}

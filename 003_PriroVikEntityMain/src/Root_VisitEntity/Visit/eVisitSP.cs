/*
 * Bundles the inputs of a visit lookup: company, a single VisitID, a date range from Date1 to
 * Date2, salesman, customer code, an OnlyOwnFiches flag and three route fields. The constructor
 * sets both dates to today's local midnight and every other field to 0, "" or false, so an
 * untouched instance holds today for both bounds and zero or empty identifiers.
 */
using System;
using MobileLanguages;

namespace PriroVik.EntityMain.Root_VisitEntity.Visit
{
    public class eVisitSP
    {
        #region private field
        private Languages _Language;
        private int _CompanyID;
        private int _VisitID;
        /// <summary>
        /// Date1 and Date2 are DateTime here while eVisit keeps its dates as strings, so moving
        /// values between the two types needs a conversion.
        /// </summary>
        private DateTime _Date1;
        private DateTime _Date2;
        private int _SalesmanID;
        private string _CustomerCode;
        private bool _OnlyOwnFiches;
        private bool _RootEnable ;
        private bool _RootOrderEnable ;
        private int _RootOrderNumber ;
        #endregion

        #region properties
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

        public int VisitID
        {
            get
            {
                return _VisitID;
            }

            set
            {
                _VisitID = value;
            }
        }

        public DateTime Date1
        {
            get
            {
                return _Date1;
            }

            set
            {
                _Date1 = value;
            }
        }

        /// <summary>
        /// Nothing checks that Date2 is not earlier than Date1.
        /// </summary>
        public DateTime Date2
        {
            get
            {
                return _Date2;
            }

            set
            {
                _Date2 = value;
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

        public string CustomerCode
        {
            get
            {
                // Null maps to "" on read without changing the field, as in eVisit; the other
                // members are value types and have no null case.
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

        public bool OnlyOwnFiches
        {
            get
            {
                return _OnlyOwnFiches;
            }

            set
            {
                _OnlyOwnFiches = value;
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
        #endregion


        public eVisitSP()
        {
            VisitID = 0;
            // Language 0 selects the Languages enum member whose value is 0.
            Language = 0;
            // Both bounds are the same day at midnight, so the range covers one day and its time
            // parts are zero.
            Date1 = DateTime.Now.Date.Date;
            Date2 = DateTime.Now.Date.Date;
            CompanyID = 0;
            SalesmanID = 0;
            CustomerCode = "";
            // OnlyOwnFiches defaults to false here, while eReportParameter sets its own
            // OnlyOwnFiches to true, so a value moved from one type to the other keeps its meaning
            // only if it is set explicitly.
            OnlyOwnFiches = false;
            RootEnable = false; 
            RootOrderEnable = false; 
            RootOrderNumber = 0;
        }

    }
}

/*
 * A settable parameter object with a company reference, record and customer identifiers, a date
 * range, five special-code strings and a few other filter values. The constructor gives each field
 * a default: a null company, zeros, empty strings, and today's date for both range ends. The date
 * range is kept twice, as "yyyy-MM-dd" strings in BeginDate and EndDate and as DateTime values in
 * Date1 and Date2, and nothing here keeps the two pairs in step. Specode getters replace a null
 * field with "" when read, and the other string getters return what is stored.
 */
using System;

namespace PriroVik.EntityMain.lorlarixProcess.Collection
{
    public class eCollectionSP
    {
        public eCollectionSP()
        {
            // The company reference starts null and is only ever set from outside.
            _Company = null;

            _RefNo = 0;
            _CustomerID = 0;
            _CustomerCode = "";
            _SalesmanID = 0;            
            // Both ends of the string range start as today, so the default range covers a single
            // day.
            _BeginDate = System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            _EndDate = System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            // Date1 and Date2 start at today's midnight and are set apart from BeginDate and
            // EndDate, so changing one pair does not change the other.
            _Date1 = System.DateTime.Now.Date.Date;
            _Date2 = System.DateTime.Now.Date.Date;
            _Specode1 = "";
            _Specode2 = "";
            _Specode3 = "";
            _Specode4 = "";
            _Specode5 = "";
            _CyphCodes = "";
            _CustomerCustomSql = "";
            _Status = 0;
            _OnlyOwnFiches = false;
        }

        private PriroVik.EntityMain.Common.Company.eCompanyInfo _Company;

        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private int _RefNo;

        public int RefNo
        {
            get { return _RefNo; }
            set { _RefNo = value; }
        }

        private int _CustomerID;

        public int CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }

        private string _CustomerCode;

        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }
        
        private int _SalesmanID;

        public int SalesmanID
        {
            get { return _SalesmanID; }
            set { _SalesmanID = value; }
        }

        private string _BeginDate;

        public string BeginDate
        {
            get { return _BeginDate; }
            set { _BeginDate = value; }
        }

        private string _EndDate;

        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        private DateTime _Date1;

        public DateTime Date1
        {
            get { return _Date1; }
            set { _Date1 = value; }
        }

        private DateTime _Date2;

        public DateTime Date2
        {
            get { return _Date2; }
            set { _Date2 = value; }
        }

        private int _Status;

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private string _Specode1;

        public string Specode1
        {
            // On read, a null field is overwritten with "" and then returned. From then on the
            // stored value stays "" until it is set again.
            get { 
                if (_Specode1 == null) _Specode1 = "";
                return _Specode1; 
            }
            set { _Specode1 = value; }
        }

        private string _Specode2;

        public string Specode2
        {
            get { if (_Specode2 == null) _Specode2 = ""; return _Specode2; }
            set { _Specode2 = value; }
        }

        private string _Specode3;

        public string Specode3
        {
            get { if (_Specode3 == null) _Specode3 = ""; return _Specode3; }
            set { _Specode3 = value; }
        }

        private string _Specode4;

        public string Specode4
        {
            get { if (_Specode4 == null) _Specode4 = ""; return _Specode4; }
            set { _Specode4 = value; }
        }

        private string _Specode5;

        public string Specode5
        {
            get { if (_Specode5 == null) _Specode5 = ""; return _Specode5; }
            set { _Specode5 = value; }
        }

        private string _CyphCodes;

        public string CyphCodes
        {
            // No null fallback: a null set here is returned as null, unlike the Specode getters.
            get { return _CyphCodes; }
            set { _CyphCodes = value; }
        }
        
        private string _CustomerCustomSql;

        public string CustomerCustomSql
        {
            get { return _CustomerCustomSql; }
            set { _CustomerCustomSql = value; }
        }

        private bool _OnlyOwnFiches;

        public bool OnlyOwnFiches
        {
            // Defaults to false in the constructor.
            get { return _OnlyOwnFiches; }
            set { _OnlyOwnFiches = value; }
        }

    }
}

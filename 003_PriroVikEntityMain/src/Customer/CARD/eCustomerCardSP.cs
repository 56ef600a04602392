/*
 * Carries a set of customer values as read-write properties: a company reference, the customer id,
 * two codes and a name, several ints, five special codes, three boolean switches with a date and
 * user code, a text code list, a custom SQL string, and a list of eCustomArea entries. The
 * constructor sets neutral defaults, with RootDate set to today's local date and no time part. The
 * string getters follow two different rules: some replace a null field with "" and store that ""
 * back, while others return the field unchanged. Check which rule a property uses before relying
 * on non-null text.
 */
using System;
using System.Collections.Generic;

namespace PriroVik.EntityMain.Customer.CARD
{
    public class eCustomerCardSP
    {
        private int _CustomerID;
        private string _CustomerCode;
        private string _CustomerCode2;
        private string _CustomerName;
        private int _isEinvoiceCustomer;
        private int _AddressID;
        private int _CurrencyNumber;
        private string _Specode1;
        private string _Specode2;
        private string _Specode3;
        private string _Specode4;
        private string _Specode5;
        /// <summary>
        /// The three bool switches are independent; none implies another, and all begin false.
        /// </summary>
        private bool _RootEnable;
        private bool _RootOrderEnable;
        private bool _OffRootProcessEnable;
        private DateTime _RootDate;
        private string _RootUserCode;
        /// <summary>
        /// CyphCodes is a single string, and no splitting or parsing happens in this class.
        /// </summary>
        private string _CyphCodes;
        /// <summary>
        /// CustomerCustomSql holds raw text and is returned exactly as stored, including null.
        /// </summary>
        private string _CustomerCustomSql;
        private List<PriroVik.EntityMain.User.eCustomArea> _CustomerCustomArea;

        public eCustomerCardSP()
        {
            CustomerID = 0;
            // Company is an auto-property with no null handling, and it starts null.
            Company = null;
            CustomerCode = "";
            CustomerCode2 = "";
            CustomerName = "";
            isEinvoiceCustomer = 0;
            AddressID = 0;
            CurrencyNumber = 0;
            Specode1 = "";
            Specode2 = "";
            Specode3 = "";
            Specode4 = "";
            Specode5 = "";
            RootEnable = false;
            RootOrderEnable = false;
            OffRootProcessEnable = false;
            // DateTime.Now.Date reads the local clock at construction and drops the time. Two
            // instances made on either side of midnight therefore carry different RootDate values.
            RootDate = DateTime.Now.Date;
            RootUserCode = "";
            CyphCodes = "";
            CustomerCustomSql = "";
            CustomerCustomArea = null;
        }

        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company
        {
            get;
            set;
        }

        public int CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                _CustomerID = value;
            }
        }

        public string CustomerCode
        {
            get
            {
                // Unlike the getters in the other customer classes, this one writes "" back into
                // the field when it finds null. After the first read the field itself is no longer
                // null, and the returned value is "" either way.
                if (_CustomerCode == null) { _CustomerCode = ""; }
                return _CustomerCode;
            }
            set
            {
                _CustomerCode = value;
            }
        }

        public string CustomerCode2
        {
            get
            {
                if (_CustomerCode2 == null) { _CustomerCode2 = ""; }
                return _CustomerCode2;
            }
            set
            {
                _CustomerCode2 = value;
            }
        }

        public string CustomerName
        {
            get
            {
                if (_CustomerName == null) { _CustomerName = ""; }
                return _CustomerName;
            }
            set
            {
                _CustomerName = value;
            }
        }

        public int isEinvoiceCustomer
        {
            get
            {
                return _isEinvoiceCustomer;
            }
            set
            {
                _isEinvoiceCustomer = value;
            }
        }

        public int AddressID
        {
            get
            {
                return _AddressID;
            }
            set
            {
                _AddressID = value;
            }
        }

        public int CurrencyNumber
        {
            get
            {
                return _CurrencyNumber;
            }
            set
            {
                _CurrencyNumber = value;
            }
        }

        /// <summary>
        /// Specode1 to Specode5 each use the same write-back null rule as CustomerCode.
        /// </summary>
        public string Specode1
        {
            get
            {
                if (_Specode1 == null) { _Specode1 = ""; }
                return _Specode1;
            }
            set
            {
                _Specode1 = value;
            }
        }

        public string Specode2
        {
            get
            {
                if (_Specode2 == null) { _Specode2 = ""; }
                return _Specode2;
            }
            set
            {
                _Specode2 = value;
            }
        }

        public string Specode3
        {
            get
            {
                if (_Specode3 == null) { _Specode3 = ""; }
                return _Specode3;
            }
            set
            {
                _Specode3 = value;
            }
        }

        public string Specode4
        {
            get
            {
                if (_Specode4 == null) { _Specode4 = ""; }
                return _Specode4;
            }
            set
            {
                _Specode4 = value;
            }
        }

        public string Specode5
        {
            get
            {
                if (_Specode5 == null) { _Specode5 = ""; }
                return _Specode5;
            }
            set
            {
                _Specode5 = value;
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

        public bool OffRootProcessEnable
        {
            get
            {
                return _OffRootProcessEnable;
            }
            set
            {
                _OffRootProcessEnable = value;
            }
        }

        public DateTime RootDate
        {
            get
            {
                return _RootDate;
            }
            set
            {
                _RootDate = value;
            }
        }

        public string RootUserCode
        {
            get
            {
                // RootUserCode, CyphCodes and CustomerCustomSql have no null guard. They start as
                // "" but return null once null is assigned.
                return _RootUserCode;
            }
            set
            {
                _RootUserCode = value;
            }
        }

        public string CyphCodes
        {
            get
            {
                return _CyphCodes;
            }
            set
            {
                _CyphCodes = value;
            }
        }

        public string CustomerCustomSql
        {
            get
            {
                return _CustomerCustomSql;
            }
            set
            {
                _CustomerCustomSql = value;
            }
        }

        /// <summary>
        /// CustomerCustomArea starts null, so a caller must assign a list before adding entries.
        /// </summary>
        public List<PriroVik.EntityMain.User.eCustomArea> CustomerCustomArea
        {
            get
            {
                return _CustomerCustomArea;
            }
            set
            {
                _CustomerCustomArea = value;
            }
        }
    }
}

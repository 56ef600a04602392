/*
 * Holds the definition of a customer card as a flat set of read-write properties: identifiers and
 * code, a description, special codes, tax fields, contact fields, balance and discount figures,
 * ROOT_ values, currency values, delivery fields, flag-like integers, and last invoice and
 * collection figures. The constructor gives most members a neutral start through their setters,
 * with three exceptions: CURRENCY_NAME starts as "TL", PROFILEIDDESP starts at 1, and the three
 * dates start at 1900-01-01. Most string getters turn a stored null into an empty string.
 * CURRENCY_NAME and CUSTOM_AREA do not, so those two return null after a caller assigns null.
 */
using System;

namespace PriroVik.EntityMain.Customer.CARD
{
    public class eCustomerCardDefination
    {
        /// <summary>
        /// ID and LOGICALREF are both ints starting at 0. Nothing here keeps them equal or links
        /// them.
        /// </summary>
        private int _ID;
        private int _LOGICALREF;
        private string _CODE;
        /// <summary>
        /// DEFINITION_ keeps its trailing underscore in both the field and the property name. Its
        /// getter follows the null-to-empty rule.
        /// </summary>
        private string _DEFINITION_;
        private string _SPECODE;
        private string _SPECODE2;
        private string _SPECODE3;
        private string _SPECODE4;
        private string _SPECODE5;
        private string _CYPHCODE;
        private string _TAXNR;
        private string _TCKNO;
        private string _TAXOFFICE;
        private string _INCHARGE;
        private string _TRADINGGRP;
        /// <summary>
        /// BALANCE holds a number and BALANCE_DETAIL holds text. The class never derives one from
        /// the other, so both must be filled separately.
        /// </summary>
        private double _BALANCE;
        private string _BALANCE_DETAIL;
        /// <summary>
        /// DISCRATE is a double and DISCTYPE an int. No check ties the rate to the type, so a
        /// caller can store any pair.
        /// </summary>
        private double _DISCRATE;
        private int _DISCTYPE;
        private int _PAYMENTREF;
        private int _ROOT_ORDERNUMBER;
        /// <summary>
        /// The constructor does not assign ROOT_USERCODE, but its getter still returns "" while the
        /// field is null.
        /// </summary>
        private string _ROOT_USERCODE;
        /// <summary>
        /// CURRENCY is a number and CURRENCY_NAME is text. They start as 0 and "TL", and nothing in
        /// the class keeps them consistent when one of them changes.
        /// </summary>
        private int _CURRENCY;
        private string _CURRENCY_NAME;
        /// <summary>
        /// The fields from WEBADDR through DELIVERYFIRM_NAME are also skipped by the constructor,
        /// and their getters hide the resulting null by returning "".
        /// </summary>
        private string _WEBADDR;
        private string _INCHARGE2;
        private string _INCHARGE3;
        private string _EMAILADDR2;
        private string _EMAILADDR3;
        private string _DELIVERYCODE;
        private string _DELIVERYNAME;
        private string _DELIVERYFIRM_CODE;
        private string _DELIVERYFIRM_NAME;
        private string _CUSTOM_AREA;
        /// <summary>
        /// The IS_ values and the other flag-like settings are ints, not bools, so values other
        /// than 0 and 1 are stored unchanged.
        /// </summary>
        private int _IS_EINVOCE_CUSTOMER;
        private int _EINVOCE_PROFIL;
        private int _INSTEADOFDESP;
        private string _POSTLABELCODE;
        private string _EARCEMAILADDR1;
        private int _IS_EWAYBILL_CUSTOMER;
        private int _PROFILEIDDESP;
        private string _POSTLABELCODEDESP;
        /// <summary>
        /// ADDRESS_ID is a plain int starting at 0. This class does not check it against any
        /// address list.
        /// </summary>
        private int _ADDRESS_ID;
        /// <summary>
        /// The three DateTime fields are value types and can never be null. Until assigned, they
        /// carry 1900-01-01 from the constructor.
        /// </summary>
        private DateTime _AVG_EXPIRY;
        private DateTime _LASTINVOICE_DATE;
        private DateTime _LASTCOLLECTION_DATE;
        private double _LASTINVOICE_TOTAL;
        private double _LASTCOLLECTION_TOTAL;

        public eCustomerCardDefination()
        {
            // Every constructor line goes through the property setter, so the backing fields and
            // the properties agree from the start.
            ID = 0;
            LOGICALREF = 0;
            CODE = "";
            DEFINITION_ = "";
            SPECODE = "";
            SPECODE2 = "";
            SPECODE3 = "";
            SPECODE4 = "";
            SPECODE5 = "";
            CYPHCODE = "";
            TAXNR = "";
            TAXOFFICE = "";
            INCHARGE = "";
            TRADINGGRP = "";
            TCKNO = "";
            BALANCE = 0;
            BALANCE_DETAIL = "";
            DISCRATE = 0;
            DISCTYPE = 0;
            PAYMENTREF = 0;
            ROOT_ORDERNUMBER = 0;
            CURRENCY = 0;
            // CURRENCY_NAME begins as "TL" while CURRENCY begins at 0. A caller that reads only
            // one of them sees these defaults.
            CURRENCY_NAME = "TL";
            CUSTOM_AREA = "";
            IS_EINVOCE_CUSTOMER = 0;
            EINVOCE_PROFIL = 0;
            IS_EWAYBILL_CUSTOMER = 0;
            INSTEADOFDESP = 0;
            POSTLABELCODE = "";
            EARCEMAILADDR1 = "";
            // PROFILEIDDESP is the only integer that starts at 1 rather than 0. Code that expects
            // a zero default for it will misread a fresh instance.
            PROFILEIDDESP = 1;
            POSTLABELCODEDESP = "";
            ADDRESS_ID = 0;
            // All three dates use the same fixed 1900-01-01 start rather than the current date, so
            // an unassigned date stands apart from any recent real one.
            AVG_EXPIRY = new DateTime(1900, 1, 1);
            LASTINVOICE_DATE = new DateTime(1900, 1, 1);
            LASTCOLLECTION_DATE = new DateTime(1900, 1, 1);
            LASTINVOICE_TOTAL = 0;
            LASTCOLLECTION_TOTAL = 0;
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

        public int LOGICALREF
        {
            get
            {
                return _LOGICALREF;
            }
            set
            {
                _LOGICALREF = value;
            }
        }

        public string CODE
        {
            get
            {
                // The null handling is on the getter side: assigning null stores null in _CODE,
                // yet CODE reads back as "". A cleared code therefore cannot be detected through
                // the property.
                if (_CODE != null)
                {
                    return _CODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CODE = value;
            }
        }

        public string DEFINITION_
        {
            get
            {
                if (_DEFINITION_ != null)
                {
                    return _DEFINITION_;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _DEFINITION_ = value;
            }
        }

        /// <summary>
        /// SPECODE through SPECODE5 are five independent strings with the same null-to-empty
        /// getter. None of them validates length or content.
        /// </summary>
        public string SPECODE
        {
            get
            {
                if (_SPECODE != null)
                {
                    return _SPECODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _SPECODE = value;
            }
        }

        public string SPECODE2
        {
            get
            {
                if (_SPECODE2 != null)
                {
                    return _SPECODE2;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _SPECODE2 = value;
            }
        }

        public string SPECODE3
        {
            get
            {
                if (_SPECODE3 != null)
                {
                    return _SPECODE3;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _SPECODE3 = value;
            }
        }

        public string SPECODE4
        {
            get
            {
                if (_SPECODE4 != null)
                {
                    return _SPECODE4;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _SPECODE4 = value;
            }
        }

        public string SPECODE5
        {
            get
            {
                if (_SPECODE5 != null)
                {
                    return _SPECODE5;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _SPECODE5 = value;
            }
        }

        public string CYPHCODE
        {
            get
            {
                if (_CYPHCODE != null)
                {
                    return _CYPHCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CYPHCODE = value;
            }
        }

        /// <summary>
        /// TAXNR, TCKNO and TAXOFFICE are stored as text with no format check, so leading zeros and
        /// spacing are kept as given.
        /// </summary>
        public string TAXNR
        {
            get
            {
                if (_TAXNR != null)
                {
                    return _TAXNR;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TAXNR = value;
            }
        }

        public string TCKNO
        {
            get
            {
                if (_TCKNO != null)
                {
                    return _TCKNO;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TCKNO = value;
            }
        }

        public string TAXOFFICE
        {
            get
            {
                if (_TAXOFFICE != null)
                {
                    return _TAXOFFICE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TAXOFFICE = value;
            }
        }

        public string INCHARGE
        {
            get
            {
                if (_INCHARGE != null)
                {
                    return _INCHARGE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _INCHARGE = value;
            }
        }

        public string TRADINGGRP
        {
            get
            {
                if (_TRADINGGRP != null)
                {
                    return _TRADINGGRP;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TRADINGGRP = value;
            }
        }

        public double BALANCE
        {
            get
            {
                return _BALANCE;
            }
            set
            {
                _BALANCE = value;
            }
        }

        /// <summary>
        /// BALANCE_DETAIL returns "" for null, while the numeric BALANCE above defaults to 0.
        /// </summary>
        public string BALANCE_DETAIL
        {
            get
            {
                if (_BALANCE_DETAIL != null)
                {
                    return _BALANCE_DETAIL;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _BALANCE_DETAIL = value;
            }
        }

        public double DISCRATE
        {
            get
            {
                return _DISCRATE;
            }
            set
            {
                _DISCRATE = value;
            }
        }

        public int DISCTYPE
        {
            get
            {
                return _DISCTYPE;
            }
            set
            {
                _DISCTYPE = value;
            }
        }

        public int PAYMENTREF
        {
            get
            {
                return _PAYMENTREF;
            }
            set
            {
                _PAYMENTREF = value;
            }
        }

        public int ROOT_ORDERNUMBER
        {
            get
            {
                return _ROOT_ORDERNUMBER;
            }
            set
            {
                _ROOT_ORDERNUMBER = value;
            }
        }

        public string ROOT_USERCODE
        {
            get
            {
                if (_ROOT_USERCODE != null)
                {
                    return _ROOT_USERCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _ROOT_USERCODE = value;
            }
        }

        public int CURRENCY
        {
            get
            {
                return _CURRENCY;
            }
            set
            {
                _CURRENCY = value;
            }
        }

        public string CURRENCY_NAME
        {
            get
            {
                // There is no null fallback here. If a caller assigns null, CURRENCY_NAME returns
                // null rather than "TL" or "".
                return _CURRENCY_NAME;
            }
            set
            {
                _CURRENCY_NAME = value;
            }
        }

        public string WEBADDR
        {
            get
            {
                if (_WEBADDR != null)
                {
                    return _WEBADDR;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _WEBADDR = value;
            }
        }

        public string INCHARGE2
        {
            get
            {
                if (_INCHARGE2 != null)
                {
                    return _INCHARGE2;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _INCHARGE2 = value;
            }
        }

        public string INCHARGE3
        {
            get
            {
                if (_INCHARGE3 != null)
                {
                    return _INCHARGE3;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _INCHARGE3 = value;
            }
        }

        public string EMAILADDR2
        {
            get
            {
                if (_EMAILADDR2 != null)
                {
                    return _EMAILADDR2;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _EMAILADDR2 = value;
            }
        }

        public string EMAILADDR3
        {
            get
            {
                if (_EMAILADDR3 != null)
                {
                    return _EMAILADDR3;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _EMAILADDR3 = value;
            }
        }

        public string DELIVERYCODE
        {
            get
            {
                if (_DELIVERYCODE != null)
                {
                    return _DELIVERYCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _DELIVERYCODE = value;
            }
        }

        public string DELIVERYNAME
        {
            get
            {
                if (_DELIVERYNAME != null)
                {
                    return _DELIVERYNAME;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _DELIVERYNAME = value;
            }
        }

        public string DELIVERYFIRM_CODE
        {
            get
            {
                if (_DELIVERYFIRM_CODE != null)
                {
                    return _DELIVERYFIRM_CODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _DELIVERYFIRM_CODE = value;
            }
        }

        public string DELIVERYFIRM_NAME
        {
            get
            {
                if (_DELIVERYFIRM_NAME != null)
                {
                    return _DELIVERYFIRM_NAME;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _DELIVERYFIRM_NAME = value;
            }
        }

        public string CUSTOM_AREA
        {
            get
            {
                // CUSTOM_AREA has no null fallback either. It starts as "" but returns null once
                // null is assigned.
                return _CUSTOM_AREA;
            }
            set
            {
                _CUSTOM_AREA = value;
            }
        }

        /// <summary>
        /// IS_EINVOCE_CUSTOMER, EINVOCE_PROFIL and INSTEADOFDESP are plain ints, and all start at
        /// 0.
        /// </summary>
        public int IS_EINVOCE_CUSTOMER
        {
            get
            {
                return _IS_EINVOCE_CUSTOMER;
            }
            set
            {
                _IS_EINVOCE_CUSTOMER = value;
            }
        }

        public int EINVOCE_PROFIL
        {
            get
            {
                return _EINVOCE_PROFIL;
            }
            set
            {
                _EINVOCE_PROFIL = value;
            }
        }

        public int INSTEADOFDESP
        {
            get
            {
                return _INSTEADOFDESP;
            }
            set
            {
                _INSTEADOFDESP = value;
            }
        }

        public string POSTLABELCODE
        {
            get
            {
                if (_POSTLABELCODE != null)
                {
                    return _POSTLABELCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _POSTLABELCODE = value;
            }
        }

        public string EARCEMAILADDR1
        {
            get
            {
                if (_EARCEMAILADDR1 != null)
                {
                    return _EARCEMAILADDR1;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _EARCEMAILADDR1 = value;
            }
        }

        /// <summary>
        /// IS_EWAYBILL_CUSTOMER starts at 0, while PROFILEIDDESP below starts at 1.
        /// </summary>
        public int IS_EWAYBILL_CUSTOMER
        {
            get
            {
                return _IS_EWAYBILL_CUSTOMER;
            }
            set
            {
                _IS_EWAYBILL_CUSTOMER = value;
            }
        }

        public int PROFILEIDDESP
        {
            get
            {
                return _PROFILEIDDESP;
            }
            set
            {
                _PROFILEIDDESP = value;
            }
        }

        public string POSTLABELCODEDESP
        {
            get
            {
                if (_POSTLABELCODEDESP != null)
                {
                    return _POSTLABELCODEDESP;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _POSTLABELCODEDESP = value;
            }
        }

        public int ADDRESS_ID
        {
            get
            {
                return _ADDRESS_ID;
            }
            set
            {
                _ADDRESS_ID = value;
            }
        }

        public DateTime AVG_EXPIRY
        {
            get
            {
                return _AVG_EXPIRY;
            }
            set
            {
                _AVG_EXPIRY = value;
            }
        }

        public DateTime LASTINVOICE_DATE
        {
            get
            {
                return _LASTINVOICE_DATE;
            }
            set
            {
                _LASTINVOICE_DATE = value;
            }
        }

        public DateTime LASTCOLLECTION_DATE
        {
            get
            {
                return _LASTCOLLECTION_DATE;
            }
            set
            {
                _LASTCOLLECTION_DATE = value;
            }
        }

        /// <summary>
        /// LASTINVOICE_TOTAL and LASTCOLLECTION_TOTAL are doubles starting at 0. Nothing ties them
        /// to the matching dates, so a total can be set while its date still reads 1900-01-01.
        /// </summary>
        public double LASTINVOICE_TOTAL
        {
            get
            {
                return _LASTINVOICE_TOTAL;
            }
            set
            {
                _LASTINVOICE_TOTAL = value;
            }
        }

        public double LASTCOLLECTION_TOTAL
        {
            get
            {
                return _LASTCOLLECTION_TOTAL;
            }
            set
            {
                _LASTCOLLECTION_TOTAL = value;
            }
        }
    }
}

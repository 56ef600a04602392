/*
 * Holds one document header as a flat set of read/write properties: codes and state values,
 * branch, warehouse and salesman data, customer and address text, free text lines, money totals,
 * currency, e-document values and driver details. The constructor is the only place that sets
 * starting values. It fills most members, stamps DATE and DELIVERY_DATE with the local date, and
 * sets TIME to the current hour and minute. Most string getters turn a stored null into an empty
 * string and keep it, but some strings have no such guard. No member computes another, so every
 * total is stored as given.
 */
using System;

namespace PriroVik.EntityMain.i2bProcess.Fiche
{
    /// <summary>
    /// Six members are not touched by the constructor: CUSTOMER_ID, SALESMAN_NAME, TCKNUMBER,
    /// PAYMENT_EXP, TOTAL_DISCOUNTS and ORDER_STATUS. They start at the C# defaults of 0 or null,
    /// and the null-guarded getters cover the three strings among them.
    /// </summary>
    public class eTempFiche
    {
        /// <summary>
        /// The constructor sets this to an empty string. The getter has no null guard, so if a
        /// caller later assigns null, reads return null.
        /// </summary>
        private string _GUID;
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        /// <summary>
        /// STATUS, SOURCE and TRCODE are plain ints with no range check, so any int is stored. All
        /// three start at 0.
        /// </summary>
        private int _STATUS;
        public int STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }

        private int _SOURCE;
        public int SOURCE
        {
            get { return _SOURCE; }
            set { _SOURCE = value; }
        }

        private int _TRCODE;
        public int TRCODE
        {
            get { return _TRCODE; }
            set { _TRCODE = value; }
        }

        private string _TRNAME;
        public string TRNAME
        {
            get {
                // Unlike the other null-guarded getters, this one returns "" without writing it
                // back, so the field itself stays null after a null assignment. Callers see ""
                // either way.
                if (_TRNAME != null) return _TRNAME;
                return "";
            }
            set { _TRNAME = value; }
        }

        /// <summary>
        /// This is text, not a DateTime. The constructor writes it as yyyy-MM-dd, but the setter
        /// takes any string without parsing or checking its format, and there is no null guard.
        /// </summary>
        private string _DATE;
        public string DATE
        {
            get { return _DATE; }
            set { _DATE = value; }
        }

        /// <summary>
        /// The constructor sets this to a zero-padded 24-hour HH:mm string with no seconds. Like
        /// DATE, it accepts any string afterwards and has no null guard.
        /// </summary>
        private string _TIME;
        public string TIME
        {
            get { return _TIME; }
            set { _TIME = value; }
        }

        private int _BRANCH_NR;
        public int BRANCH_NR
        {
            get { return _BRANCH_NR; }
            set { _BRANCH_NR = value; }
        }

        private string _BRANCH_CODE;
        public string BRANCH_CODE
        {
            get
            {
                // Lazy null guard: a null field is replaced by "" on read and keeps that value, so
                // the first read after a null assignment changes the stored state. The same
                // pattern repeats in every string getter below that tests for null.
                if (_BRANCH_CODE == null) _BRANCH_CODE = "";

                return _BRANCH_CODE;
            }
            set { _BRANCH_CODE = value; }
        }

        private int _FACTORY_NR;
        public int FACTORY_NR
        {
            get { return _FACTORY_NR; }
            set { _FACTORY_NR = value; }
        }

        private int _WAREHOUSE_NUMBER;
        public int WAREHOUSE_NUMBER
        {
            get { return _WAREHOUSE_NUMBER; }
            set { _WAREHOUSE_NUMBER = value; }
        }

        private string _WAREHOUSE_CODE;
        public string WAREHOUSE_CODE
        {
            get
            {
                if (_WAREHOUSE_CODE == null) _WAREHOUSE_CODE = "";

                return _WAREHOUSE_CODE;
            }
            set { _WAREHOUSE_CODE = value; }
        }

        private int _WAREHOUSE_COST_GROUP;
        public int WAREHOUSE_COST_GROUP
        {
            get { return _WAREHOUSE_COST_GROUP; }
            set { _WAREHOUSE_COST_GROUP = value; }
        }

        /// <summary>
        /// This starts at 0 like the other ids. There is no check that it matches SALESMAN_NAME;
        /// the two are stored separately.
        /// </summary>
        private int _SALESMAN_ID;
        public int SALESMAN_ID
        {
            get { return _SALESMAN_ID; }
            set { _SALESMAN_ID = value; }
        }

        private string _SALESMAN_NAME;
        public string SALESMAN_NAME
        {
            get
            {
                // The constructor never sets this field, so it is null until assigned. The guard
                // still makes a fresh instance return "".
                if (_SALESMAN_NAME == null) _SALESMAN_NAME = "";

                return _SALESMAN_NAME;
            }
            set { _SALESMAN_NAME = value; }
        }

        private string _TRADING_GRP;
        public string TRADING_GRP
        {
            get
            {
                if (_TRADING_GRP == null) _TRADING_GRP = "";

                return _TRADING_GRP;
            }
            set { _TRADING_GRP = value; }
        }

        /// <summary>
        /// The constructor does not set this; it starts at the int default of 0. It is stored apart
        /// from CUSTOMERCODE and CUSTOMERNAME, and nothing keeps them consistent.
        /// </summary>
        private int _CUSTOMER_ID;
        public int CUSTOMER_ID
        {
            get { return _CUSTOMER_ID; }
            set { _CUSTOMER_ID = value; }
        }

        private string _CUSTOMERCODE;
        public string CUSTOMERCODE
        {
            get
            {
                if (_CUSTOMERCODE == null) _CUSTOMERCODE = "";

                return _CUSTOMERCODE;
            }
            set { _CUSTOMERCODE = value; }
        }

        private string _CUSTOMERNAME;
        public string CUSTOMERNAME
        {
            get
            {
                if (_CUSTOMERNAME == null) _CUSTOMERNAME = "";

                return _CUSTOMERNAME;
            }
            set { _CUSTOMERNAME = value; }
        }

        private string _CUSTOMERSPECODE;
        public string CUSTOMERSPECODE
        {
            // There is no null guard here, unlike the neighbouring customer strings. The
            // constructor sets "", but a later null assignment is returned as null.
            get { 
                return _CUSTOMERSPECODE;
            }
            set { _CUSTOMERSPECODE = value; }
        }

        private int _SHIP_ADDRESS_ID;
        public int SHIP_ADDRESS_ID
        {
            get { return _SHIP_ADDRESS_ID; }
            set { _SHIP_ADDRESS_ID = value; }
        }

        private string _ADDRESS1;
        public string ADDRESS1
        {
            get
            {
                if (_ADDRESS1 == null) _ADDRESS1 = "";

                return _ADDRESS1;
            }
            set { _ADDRESS1 = value; }
        }

        private string _ADDRESS2;
        public string ADDRESS2
        {
            get
            {
                if (_ADDRESS2 == null) _ADDRESS2 = "";

                return _ADDRESS2;
            }
            set { _ADDRESS2 = value; }
        }

        private string _COUNTRY;
        public string COUNTRY
        {
            get
            {
                if (_COUNTRY == null) _COUNTRY = "";

                return _COUNTRY;
            }
            set { _COUNTRY = value; }
        }

        private string _CITY;
        public string CITY
        {
            get
            {
                if (_CITY == null) _CITY = "";

                return _CITY;
            }
            set { _CITY = value; }
        }

        private string _TOWN;
        public string TOWN
        {
            get
            {
                if (_TOWN == null) _TOWN = "";

                return _TOWN;
            }
            set { _TOWN = value; }
        }

        private string _DISTRIC;
        public string DISTRIC
        {
            get
            {
                if (_DISTRIC == null) _DISTRIC = "";

                return _DISTRIC;
            }
            set { _DISTRIC = value; }
        }

        private string _TAXOFFICE;
        public string TAXOFFICE
        {
            get
            {
                if (_TAXOFFICE == null) _TAXOFFICE = "";

                return _TAXOFFICE;
            }
            set { _TAXOFFICE = value; }
        }

        private string _TAXNUMBER;
        public string TAXNUMBER
        {
            get
            {
                if (_TAXNUMBER == null) _TAXNUMBER = "";

                return _TAXNUMBER;
            }
            set { _TAXNUMBER = value; }
        }

        private string _TCKNUMBER;
        public string TCKNUMBER
        {
            get
            {
                // The constructor does not set this field, so it stays null until read or
                // assigned. The guard returns "" in that case.
                if (_TCKNUMBER == null) _TCKNUMBER = "";

                return _TCKNUMBER;
            }
            set { _TCKNUMBER = value; }
        }

        private int _PAYMENT_REF;
        public int PAYMENT_REF
        {
            get { return _PAYMENT_REF; }
            set { _PAYMENT_REF = value; }
        }

        private string _PAYMENT_EXP;
        public string PAYMENT_EXP
        {
            get
            {
                // The constructor never sets this field, so a fresh instance reaches this guard on
                // first read and stores "".
                if (_PAYMENT_EXP == null) _PAYMENT_EXP = "";

                return _PAYMENT_EXP;
            }
            set { _PAYMENT_EXP = value; }
        }

        private string _DOCUMENT_NUMBER;
        public string DOCUMENT_NUMBER
        {
            get
            {
                if (_DOCUMENT_NUMBER == null) _DOCUMENT_NUMBER = "";

                return _DOCUMENT_NUMBER;
            }
            set { _DOCUMENT_NUMBER = value; }
        }

        private string _SPECODE1;
        public string SPECODE1
        {
            get
            {
                if (_SPECODE1 == null) _SPECODE1 = "";

                return _SPECODE1;
            }
            set { _SPECODE1 = value; }
        }

        private string _GEN_EXPL1;
        public string GEN_EXPL1
        {
            get
            {
                if (_GEN_EXPL1 == null) _GEN_EXPL1 = "";

                return _GEN_EXPL1;
            }
            set { _GEN_EXPL1 = value; }
        }

        private string _GEN_EXPL2;
        public string GEN_EXPL2
        {
            get
            {
                if (_GEN_EXPL2 == null) _GEN_EXPL2 = "";

                return _GEN_EXPL2;
            }
            set { _GEN_EXPL2 = value; }
        }

        private string _GEN_EXPL3;
        public string GEN_EXPL3
        {
            get
            {
                if (_GEN_EXPL3 == null) _GEN_EXPL3 = "";

                return _GEN_EXPL3;
            }
            set { _GEN_EXPL3 = value; }
        }

        private string _GEN_EXPL4;
        public string GEN_EXPL4
        {
            get
            {
                if (_GEN_EXPL4 == null) _GEN_EXPL4 = "";

                return _GEN_EXPL4;
            }
            set { _GEN_EXPL4 = value; }
        }

        private string _GEN_EXPL5;
        public string GEN_EXPL5
        {
            get
            {
                if (_GEN_EXPL5 == null) _GEN_EXPL5 = "";

                return _GEN_EXPL5;
            }
            set { _GEN_EXPL5 = value; }
        }

        private string _GEN_EXPL6;
        public string GEN_EXPL6
        {
            get
            {
                if (_GEN_EXPL6 == null) _GEN_EXPL6 = "";

                return _GEN_EXPL6;
            }
            set { _GEN_EXPL6 = value; }
        }

        /// <summary>
        /// The money values from here to NET_TOTAL are independent stored doubles. Nothing in this
        /// class derives one from another, rounds them or keeps them consistent, so whoever fills
        /// the header must set each one.
        /// </summary>
        private double _VAT_RATE;
        public double VAT_RATE
        {
            get { return _VAT_RATE; }
            set { _VAT_RATE = value; }
        }

        private double _VAT_TOTAL;
        public double VAT_TOTAL
        {
            get { return _VAT_TOTAL; }
            set { _VAT_TOTAL = value; }
        }

        private double _GROSS_TOTAL;
        public double GROSS_TOTAL
        {
            get { return _GROSS_TOTAL; }
            set { _GROSS_TOTAL = value; }
        }

        private double _LINE_DISCOUNTS;
        public double LINE_DISCOUNTS
        {
            get { return _LINE_DISCOUNTS; }
            set { _LINE_DISCOUNTS = value; }
        }

        private double _ADD_DISCONTS;
        public double ADD_DISCONTS
        {
            get { return _ADD_DISCONTS; }
            set { _ADD_DISCONTS = value; }
        }

        /// <summary>
        /// This is the only total the constructor leaves out. Being a double, it still starts at 0.
        /// </summary>
        private double _TOTAL_DISCOUNTS;
        public double TOTAL_DISCOUNTS
        {
            get { return _TOTAL_DISCOUNTS; }
            set { _TOTAL_DISCOUNTS = value; }
        }

        /// <summary>
        /// This is stored separately from TOTAL_DISCOUNTS; setting one never changes the other.
        /// </summary>
        private double _TOTAL_DISCOUNTED;
        public double TOTAL_DISCOUNTED
        {
            get { return _TOTAL_DISCOUNTED; }
            set { _TOTAL_DISCOUNTED = value; }
        }

        private double _SUBTOTAL;
        public double SUBTOTAL
        {
            get { return _SUBTOTAL; }
            set { _SUBTOTAL = value; }
        }

        private double _NET_TOTAL;
        public double NET_TOTAL
        {
            get { return _NET_TOTAL; }
            set { _NET_TOTAL = value; }
        }

        private string _EMAIL;
        public string EMAIL
        {
            get
            {
                if (_EMAIL == null) _EMAIL = "";

                return _EMAIL;
            }
            set { _EMAIL = value; }
        }

        /// <summary>
        /// GEN_DISC_RATE and DISC_TYPE are kept as given and both start at 0. Nothing here applies
        /// the rate to any total.
        /// </summary>
        private double _GEN_DISC_RATE;
        public double GEN_DISC_RATE
        {
            get { return _GEN_DISC_RATE; }
            set { _GEN_DISC_RATE = value; }
        }

        private int _DISC_TYPE;
        public int DISC_TYPE
        {
            get { return _DISC_TYPE; }
            set { _DISC_TYPE = value; }
        }

        private string _TRANSFER_ERROR;
        public string TRANSFER_ERROR
        {
            get
            {
                // Thanks to this guard, a fresh instance or one assigned null reads as "".
                if (_TRANSFER_ERROR == null) _TRANSFER_ERROR = "";

                return _TRANSFER_ERROR;
            }
            set { _TRANSFER_ERROR = value; }
        }

        /// <summary>
        /// These two flags start false in the constructor. The class only stores them and never
        /// reads them itself.
        /// </summary>
        private bool _CREATE_INVOICE_AFTERORDER;
        public bool CREATE_INVOICE_AFTERORDER
        {
            get { return _CREATE_INVOICE_AFTERORDER; }
            set { _CREATE_INVOICE_AFTERORDER = value; }
        }

        private bool _CREATE_WAYBILL_AFTERORDER;
        public bool CREATE_WAYBILL_AFTERORDER
        {
            get { return _CREATE_WAYBILL_AFTERORDER; }
            set { _CREATE_WAYBILL_AFTERORDER = value; }
        }

        private int _LOGO_REC_REFNO;
        public int LOGO_REC_REFNO
        {
            get { return _LOGO_REC_REFNO; }
            set { _LOGO_REC_REFNO = value; }
        }

        private int _COMMON_REFNO;
        public int COMMON_REFNO
        {
            get { return _COMMON_REFNO; }
            set { _COMMON_REFNO = value; }
        }

        private int _PAYMENT_CASH_ID;
        public int PAYMENT_CASH_ID
        {
            get { return _PAYMENT_CASH_ID; }
            set { _PAYMENT_CASH_ID = value; }
        }

        private int _TRCURR;
        public int TRCURR
        {
            get { return _TRCURR; }
            set { _TRCURR = value; }
        }

        private string _TRCURRCODE;
        public string TRCURRCODE
        {
            // There is no null guard. The constructor fills "TL", the only string default besides
            // DATE, TIME and DELIVERY_DATE that is not empty.
            get { return _TRCURRCODE; }
            set { _TRCURRCODE = value; }
        }

        /// <summary>
        /// This starts at 0 together with TRNET. The class does not tie TRRATE, TRNET and NET_TOTAL
        /// together; each is set by hand.
        /// </summary>
        private double _TRRATE;
        public double TRRATE
        {
            get { return _TRRATE; }
            set { _TRRATE = value; }
        }

        private double _TRNET;
        public double TRNET
        {
            get { return _TRNET; }
            set { _TRNET = value; }
        }

        private int _LINEEXCTYP;
        public int LINEEXCTYP
        {
            get { return _LINEEXCTYP; }
            set { _LINEEXCTYP = value; }
        }

        private int _SHIPPED_TYPE;
        public int SHIPPED_TYPE
        {
            get { return _SHIPPED_TYPE; }
            set { _SHIPPED_TYPE = value; }
        }

        /// <summary>
        /// This starts false and is independent of ORDER_STATUS and STATUS.
        /// </summary>
        private bool _isORDER_CONFIRMED;
        public bool isORDER_CONFIRMED
        {
            get { return _isORDER_CONFIRMED; }
            set { _isORDER_CONFIRMED = value; }
        }

        private bool _ROOT_ENABLE; 
        public bool ROOT_ENABLE
        {
            get { return _ROOT_ENABLE; }
            set { _ROOT_ENABLE = value; }
        }

        private bool _ROOT_ORDER_ENABLE;
        public bool ROOT_ORDER_ENABLE
        {
            get { return _ROOT_ORDER_ENABLE; }
            set { _ROOT_ORDER_ENABLE = value; }
        }

        private int _ROOT_ORDER_NUMBER;
        public int ROOT_ORDER_NUMBER
        {
            get { return _ROOT_ORDER_NUMBER; }
            set { _ROOT_ORDER_NUMBER = value; }
        }

        private string _ROOT_USERCODE;
        public string ROOT_USERCODE
        {
            // There is no null guard, so only the constructor's "" protects readers until someone
            // assigns null.
            get { return _ROOT_USERCODE; }
            set { _ROOT_USERCODE = value; }
        }

        private int _DEPARTMENT_NR;
        public int DEPARTMENT_NR
        {
            get { return _DEPARTMENT_NR; }
            set { _DEPARTMENT_NR = value; }
        }

        /// <summary>
        /// The constructor leaves this out, so it starts at the int default of 0. It is a separate
        /// value from STATUS.
        /// </summary>
        private int _ORDER_STATUS;
        public int ORDER_STATUS
        {
            get { return _ORDER_STATUS; }
            set { _ORDER_STATUS = value; }
        }

        private string _CYPHCODE;
        public string CYPHCODE
        {
            get
            {
                // Guarded like the other strings, so this reads as "" when never set or set to
                // null.
                if (_CYPHCODE == null) _CYPHCODE = "";

                return _CYPHCODE;
            }
            set { _CYPHCODE = value; }
        }

        private bool _IS_DISCOUNT_APPLIED;
        public bool IS_DISCOUNT_APPLIED 
        {
            get { return _IS_DISCOUNT_APPLIED; }
            set { _IS_DISCOUNT_APPLIED = value; }
        }

        private bool _PREPAYMENT_ACTIVE;
        public bool PREPAYMENT_ACTIVE
        {
            get { return _PREPAYMENT_ACTIVE; }
            set { _PREPAYMENT_ACTIVE = value; }
        }

        /// <summary>
        /// PREPAYMENT_TOTAL and PREPAYMENT_REMAINED are independent. Nothing lowers the remainder
        /// when the total changes or checks that the remainder stays within the total.
        /// </summary>
        private double _PREPAYMENT_TOTAL;
        public double PREPAYMENT_TOTAL
        {
            get { return _PREPAYMENT_TOTAL; }
            set { _PREPAYMENT_TOTAL = value; }
        }

        private double _PREPAYMENT_REMAINED;
        public double PREPAYMENT_REMAINED
        {
            get { return _PREPAYMENT_REMAINED; }
            set { _PREPAYMENT_REMAINED = value; }
        }


        private bool _APPLY_CAMPAIGN;
        public bool APPLY_CAMPAIGN
        {
            get { return _APPLY_CAMPAIGN; }
            set { _APPLY_CAMPAIGN = value; }
        }


        private string _ADDRESS_CODE_NAME;
        public string ADDRESS_CODE_NAME
        {
            // There is no null guard. The constructor sets "", but a later null assignment comes
            // back as null.
            get { return _ADDRESS_CODE_NAME; }
            set { _ADDRESS_CODE_NAME = value; }
        }

        private int _PROJECT_REF;
        public int PROJECT_REF
        {
            get { return _PROJECT_REF; }
            set { _PROJECT_REF = value; }
        }

        /// <summary>
        /// These customer values are ints rather than bools, so any int is accepted. The
        /// constructor starts all four at 0.
        /// </summary>
        private int _IS_EINVOCE_CUSTOMER;
        public int IS_EINVOCE_CUSTOMER
        {
            get { return _IS_EINVOCE_CUSTOMER; }
            set { _IS_EINVOCE_CUSTOMER = value; }
        }

        private int _IS_EARCHIVE_CUSTOMER;
        public int IS_EARCHIVE_CUSTOMER
        {
            get { return _IS_EARCHIVE_CUSTOMER; }
            set { _IS_EARCHIVE_CUSTOMER = value; }
        }

        private int _IS_EWAYBILL_CUSTOMER;
        public int IS_EWAYBILL_CUSTOMER
        {
            get { return _IS_EWAYBILL_CUSTOMER; }
            set { _IS_EWAYBILL_CUSTOMER = value; }
        }

        private int _IS_EWAYBILL_ARCHIVE_CUSTOMER;
        public int IS_EWAYBILL_ARCHIVE_CUSTOMER
        {
            get { return _IS_EWAYBILL_ARCHIVE_CUSTOMER; }
            set { _IS_EWAYBILL_ARCHIVE_CUSTOMER = value; }
        }

        private int _E_INVOICE;
        public int E_INVOICE
        {
            get { return _E_INVOICE; }
            set { _E_INVOICE = value; }
        }

        /// <summary>
        /// E_INVOICE_SENARYO and E_WAYBILL_SENARYO are plain ints with no range check, and both
        /// start at 0.
        /// </summary>
        private int _E_INVOICE_SENARYO;
        public int E_INVOICE_SENARYO
        {
            get { return _E_INVOICE_SENARYO; }
            set { _E_INVOICE_SENARYO = value; }
        }

        private int _E_WAYBILL;
        public int E_WAYBILL
        {
            get { return _E_WAYBILL; }
            set { _E_WAYBILL = value; }
        }

        private int _E_WAYBILL_SENARYO;
        public int E_WAYBILL_SENARYO
        {
            get { return _E_WAYBILL_SENARYO; }
            set { _E_WAYBILL_SENARYO = value; }
        }


        /// <summary>
        /// This is a plain int with no range check, and the constructor starts it at 0.
        /// </summary>
        private int _INSTEADOF_DESP;
        public int INSTEADOF_DESP
        {
            get { return _INSTEADOF_DESP; }
            set { _INSTEADOF_DESP = value; }
        }
        private string _TRANSPORTER_CODE;
        public string TRANSPORTER_CODE
        {
            // The transporter and driver strings below have no null guard. Their non-null starting
            // values come only from the constructor.
            get { return _TRANSPORTER_CODE; }
            set { _TRANSPORTER_CODE = value; }
        }
        private string _DRV_NAME;
        public string DRV_NAME
        {
            get { return _DRV_NAME; }
            set { _DRV_NAME = value; }
        }
        private string _DRV_SURNAME;
        public string DRV_SURNAME
        {
            get { return _DRV_SURNAME; }
            set { _DRV_SURNAME = value; }
        }
        private string _DRV_TCK;
        public string DRV_TCK
        {
            get { return _DRV_TCK; }
            set { _DRV_TCK = value; }
        }
        private string _DRV_PLATENO;
        public string DRV_PLATENO
        {
            get { return _DRV_PLATENO; }
            set { _DRV_PLATENO = value; }
        }
        private string _DELIVERY_DATE;
        public string DELIVERY_DATE
        {
            // This is text in the same yyyy-MM-dd form as DATE. It has no null guard and no check
            // that it is a valid date or falls on or after DATE.
            get { return _DELIVERY_DATE; }
            set { _DELIVERY_DATE = value; }
        }

        private string _CUSTOMER_ORDER_NO;
        public string CUSTOMER_ORDER_NO
        {
            get { 
                // Guarded, so a null assignment reads back as "".
                if (_CUSTOMER_ORDER_NO == null) _CUSTOMER_ORDER_NO = "";

                return _CUSTOMER_ORDER_NO;
            }
            set { _CUSTOMER_ORDER_NO = value; }
        }

        /// <summary>
        /// The constructor runs before any caller can read the instance. It gives the unguarded
        /// strings non-null values and stamps date and time values from the local clock, with each
        /// clock value read through its own DateTime.Now call.
        /// </summary>
        public eTempFiche()
        {
            GUID = "";
            STATUS = 0;
            SOURCE = 0;
            LOGO_REC_REFNO = 0;
            COMMON_REFNO = 0;

            // This keeps only the local date and formats it as a four-digit year, two-digit month
            // and two-digit day joined by hyphens.
            this.DATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");

            // Hour runs from 0 to 23. A one-digit value gets a leading zero, so 9 becomes "09"
            // while 14 stays "14"; MINUTE is padded the same way.
            string HOUR = (DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString());
            string MINUTE = (DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString());

            // For example, hour 9 and minute 5 give "09:05", and hour 14 with minute 30 gives
            // "14:30".
            this.TIME = HOUR + ":" + MINUTE;

            TRCODE = 0;

            TRNAME = "";

            WAREHOUSE_NUMBER = 0;
            WAREHOUSE_CODE = "";
            WAREHOUSE_COST_GROUP = 0;
            SALESMAN_ID = 0;
            TRADING_GRP = "";
            CUSTOMERCODE = "";
            CUSTOMERNAME = "";
            // This empty string matters because CUSTOMERSPECODE has no null guard. Without it, a
            // fresh instance would return null.
            CUSTOMERSPECODE = "";
            SHIP_ADDRESS_ID = 0;
            ADDRESS1 = "";
            ADDRESS2 = "";
            COUNTRY = "";
            CITY = "";
            TOWN = "";
            DISTRIC = "";
            TAXOFFICE = "";
            TAXNUMBER = "";
            PAYMENT_REF = 0;
            DOCUMENT_NUMBER = "";
            SPECODE1 = "";
            GEN_EXPL1 = "";
            GEN_EXPL2 = "";
            GEN_EXPL3 = "";
            GEN_EXPL4 = "";
            GEN_EXPL5 = "";
            GEN_EXPL6 = "";
            VAT_RATE = 0;
            VAT_TOTAL = 0;
            GROSS_TOTAL = 0;
            TOTAL_DISCOUNTED = 0;
            SUBTOTAL = 0;
            ADD_DISCONTS = 0;
            LINE_DISCOUNTS = 0;
            NET_TOTAL = 0;

            IS_EINVOCE_CUSTOMER = 0;
            IS_EARCHIVE_CUSTOMER = 0;
            IS_EWAYBILL_CUSTOMER = 0;
            IS_EWAYBILL_ARCHIVE_CUSTOMER = 0;

            E_INVOICE = 0;
            E_INVOICE_SENARYO = 0;
            E_WAYBILL = 0;
            E_WAYBILL_SENARYO = 0;

            EMAIL = "";

            BRANCH_NR = 0;
            BRANCH_CODE = "";
            FACTORY_NR = 0;
            TRANSFER_ERROR = "";
            CREATE_INVOICE_AFTERORDER = false;
            CREATE_WAYBILL_AFTERORDER = false;
            PAYMENT_CASH_ID = 0;

            //Döviz bilgileri 
            TRCURR = 0;
            // This pairs with TRCURR 0 and TRRATE 0 as the starting currency values.
            TRCURRCODE = "TL";
            TRRATE = 0;
            TRNET = 0;
            LINEEXCTYP = 0;
            SHIPPED_TYPE = 0;

            isORDER_CONFIRMED = false;

            ROOT_ENABLE = false;
            ROOT_ORDER_ENABLE = false;
            ROOT_ORDER_NUMBER = 0;
            // This is set explicitly because ROOT_USERCODE has no null guard.
            ROOT_USERCODE = "";
            DEPARTMENT_NR = 0;
            CYPHCODE = "";

            IS_DISCOUNT_APPLIED = false;
            PREPAYMENT_ACTIVE = false;
            PREPAYMENT_TOTAL = 0;
            PREPAYMENT_REMAINED = 0;

            APPLY_CAMPAIGN = false;

            // Like ROOT_USERCODE, ADDRESS_CODE_NAME relies on this assignment to avoid returning
            // null.
            ADDRESS_CODE_NAME = "";

            PROJECT_REF = 0;

            GEN_DISC_RATE = 0;
            DISC_TYPE = 0;

            INSTEADOF_DESP = 0;

            // The transporter and driver strings all lack null guards, so these empty strings are
            // their only protection from null on a fresh instance.
            TRANSPORTER_CODE = "";
            DRV_NAME = "";
            DRV_SURNAME = "";
            DRV_TCK = "";
            DRV_PLATENO = "";

            // This uses the same format and local clock as DATE, so a new header is due for
            // delivery on the day it is created.
            DELIVERY_DATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            // Redundant with the getter's guard, but it leaves the field non-null from the start.
            CUSTOMER_ORDER_NO = "";
        }
    }
}

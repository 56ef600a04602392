/*
 * Models a fiche header record whose properties each wrap a private backing field and carry Report
 * attributes. The constructor resets the fields it names to empty strings, zero or false, then
 * stamps the current local date as yyyy-MM-dd text and the time as HH:mm. Most string getters turn
 * a null field into an empty string, but DATE, TIME, GUID, TRCURRCODE and CUSTOMERSPECODE return
 * their field as it is. The 17 properties that have captions come first, with NET_TOTAL and TRNET
 * summed; every later property is marked IsVisible = false.
 */
using System;
using DevExpress.Mobile.DataGrid;
namespace PriroVik.Model.Report.FicheGeneral
{
    public class eTempFiche
    {
        /// <summary>
        /// The properties the constructor skips keep their type defaults: null for TRCURRCODE, and
        /// zero for CUSTOMER_ID, TRCURR, LINEEXCTYP, TRRATE, TRNET and TOTAL_DISCOUNTS. TCKNUMBER
        /// is also skipped, but it still reads as an empty string through its guarded getter.
        /// </summary>
        public eTempFiche()
        {
            // GUID has no null guard in its getter, so this empty string is what it returns until
            // a caller assigns something else, null included.
            GUID = "";
            STATUS = 0;
            SOURCE = 0;
            LOGO_REC_REFNO = 0;
            COMMON_REFNO = 0;

            #region Fiche basliklari
            // saat1 and saat2 receive the two-digit hour and minute that are joined into TIME
            // below; their initial empty values are always overwritten.
            var saat1 = "";
            var saat2 = "";
            // .Date drops the time of day before formatting, so DATE holds only the local calendar
            // date as yyyy-MM-dd text.
            DATE = DateTime.Now.Date.ToString("yyyy-MM-dd");
            // Hour runs 0 to 23, so only 0 to 9 give a one-character string and get a leading
            // zero: 7 becomes "07", while 14 stays "14".
            if (DateTime.Now.Hour.ToString().Length <= 1)
                saat1 = "0" + DateTime.Now.Hour.ToString();
            else
                saat1 = DateTime.Now.Hour.ToString();
            // Minutes get the same padding: 5 becomes "05", while 42 stays "42".
            if (DateTime.Now.Minute.ToString().Length <= 1)
                saat2 = "0" + DateTime.Now.Minute.ToString();
            else
                saat2 = DateTime.Now.Minute.ToString();
            // Joins the parts as HH:mm; for example, hour 9 and minute 5 give "09:05". No seconds
            // are kept.
            TIME = saat1 + ":" + saat2;

            TRCODE = 0;
            TRNAME = "";
            WAREHOUSE_NUMBER = 0;
            WAREHOUSE_CODE = "";
            WAREHOUSE_COST_GROUP = 0;
            SALESMAN_ID = 0;
            SALESMAN_NAME = "";
            TRADING_GRP = "";
            CUSTOMERCODE = "";
            CUSTOMERNAME = "";
            CUSTOMERSPECODE = "";
            // The address fields, including DISTRIC, all start empty; their getters also guard
            // against null later.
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

            // All amount fields start at zero. TOTAL_DISCOUNTS is not reset here, but as a double
            // it already defaults to 0.
            VAT_RATE = 0;
            VAT_TOTAL = 0;
            GROSS_TOTAL = 0;
            TOTAL_DISCOUNTED = 0;
            SUBTOTAL = 0;
            ADD_DISCONTS = 0;
            LINE_DISCOUNTS = 0;
            NET_TOTAL = 0;

            // IS_EINVOCE_CUSTOMER is an int flag starting at 0, while the two AFTERORDER flags are
            // bools starting false.
            IS_EINVOCE_CUSTOMER = 0;
            EMAIL = "";
            BRANCH_NR = 0;
            BRANCH_CODE = "";
            DEPARTMENT_NR = 0;
            TRANSFER_ERROR = "";
            CREATE_INVOICE_AFTERORDER = false;
            CREATE_WAYBILL_AFTERORDER = false;
            PAYMENT_CASH_ID = 0;
            GEN_DISC_RATE = 0;
            DISC_TYPE = 0;
            #endregion

        }

        /// <summary>
        /// DATE is plain text written as yyyy-MM-dd by the constructor. Its attribute requests a
        /// dd-MM-yyyy display and FixedStyle.Left, and its getter has no null guard.
        /// </summary>
        private string _DATE;
        [Report(Caption = "Date", FixedStyle = FixedStyle.Left, DisplayFormat = "dd-MM-yyyy")]
        public string DATE { get => _DATE; set => _DATE = value; }

        /// <summary>
        /// In this guarded getter, a null backing field is replaced by "" and stored, so reads
        /// never return null even after null is assigned. The same pattern repeats for most string
        /// properties below.
        /// </summary>
        private string _BRANCH_CODE;
        [Report(Caption = "Branch")]
        public string BRANCH_CODE { get { if (_BRANCH_CODE == null) _BRANCH_CODE = ""; return _BRANCH_CODE; ; } set => _BRANCH_CODE = value; }
        private string _WAREHOUSE_CODE;
        [Report(Caption = "Warehouse")]
        public string WAREHOUSE_CODE { get { if (_WAREHOUSE_CODE == null) _WAREHOUSE_CODE = ""; return _WAREHOUSE_CODE; ; } set => _WAREHOUSE_CODE = value; }
        /// <summary>
        /// Unlike the other guarded getters, TRNAME returns "" for null without writing it back, so
        /// _TRNAME itself stays null.
        /// </summary>
        private string _TRNAME;
        [Report(Caption = "FicheType")]
        public string TRNAME { get { if (_TRNAME == null) { return ""; } else { return _TRNAME; } } set => _TRNAME = value; }
        private string _CUSTOMERCODE;
        [Report(Caption = "Code")]
        public string CUSTOMERCODE { get { if (_CUSTOMERCODE == null) _CUSTOMERCODE = ""; return _CUSTOMERCODE; ; } set => _CUSTOMERCODE = value; }
        private string _CUSTOMERNAME;
        /// <summary>
        /// At 250, CUSTOMERNAME has the widest width set in this class.
        /// </summary>
        [Report(Caption = "Name", Width = 250)]
        public string CUSTOMERNAME { get { if (_CUSTOMERNAME == null) _CUSTOMERNAME = ""; return _CUSTOMERNAME; ; } set => _CUSTOMERNAME = value; }
        private string _SPECODE1;
        [Report(Caption = "Specode")]
        public string SPECODE1 { get { if (_SPECODE1 == null) _SPECODE1 = ""; return _SPECODE1; ; } set => _SPECODE1 = value; }
        private string _SALESMAN_NAME;
        [Report(Caption = "SalesmanCode")]
        public string SALESMAN_NAME { get { if (_SALESMAN_NAME == null) _SALESMAN_NAME = ""; return _SALESMAN_NAME; ; } set => _SALESMAN_NAME = value; }
        private string _DOCUMENT_NUMBER;
        [Report(Caption = "DocumentNumber")]
        public string DOCUMENT_NUMBER { get { if (_DOCUMENT_NUMBER == null) _DOCUMENT_NUMBER = ""; return _DOCUMENT_NUMBER; ; } set => _DOCUMENT_NUMBER = value; }
        /// <summary>
        /// NET_TOTAL and TRNET are the only properties here with a sum total summary, and both show
        /// two decimals, so 1500 appears as 1,500.00 under en-US.
        /// </summary>
        private double _NET_TOTAL;
        [Report(Caption = "GeneralTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double NET_TOTAL { get => _NET_TOTAL; set => _NET_TOTAL = value; }
        /// <summary>
        /// TRCURRCODE has no null guard and is not set by the constructor, so it reads as null
        /// until it is assigned.
        /// </summary>
        private string _TRCURRCODE;
        [Report(Caption = "CurrencyCode")]
        public string TRCURRCODE { get => _TRCURRCODE; set => _TRCURRCODE = value; }
        /// <summary>
        /// TRRATE has a caption but no DisplayFormat, unlike TRNET below it.
        /// </summary>
        private double _TRRATE;
        [Report(Caption = "CurrencyCurr")]
        public double TRRATE { get => _TRRATE; set => _TRRATE = value; }
        private double _TRNET;
        [Report(Caption = "CurrencyTotal", DisplayFormat = "{0:N2}", IsTotalSummary = true, SummaryType = SummaryType.Sum)]
        public double TRNET { get => _TRNET; set => _TRNET = value; }
        private string _COUNTRY;
        [Report(Caption = "Country")]
        public string COUNTRY { get { if (_COUNTRY == null) _COUNTRY = ""; return _COUNTRY; ; } set => _COUNTRY = value; }
        private string _CITY;
        [Report(Caption = "City")]
        public string CITY { get { if (_CITY == null) _CITY = ""; return _CITY; ; } set => _CITY = value; }
        private string _TOWN;
        [Report(Caption = "Town")]
        public string TOWN { get { if (_TOWN == null) _TOWN = ""; return _TOWN; ; } set => _TOWN = value; }
        /// <summary>
        /// LOGO_REC_REFNO is the last captioned property; every property declared after it is
        /// marked IsVisible = false.
        /// </summary>
        private int _LOGO_REC_REFNO;
        [Report(Caption = "Reference", Width = 60)]
        public int LOGO_REC_REFNO { get => _LOGO_REC_REFNO; set => _LOGO_REC_REFNO = value; }
        private int _PAYMENT_CASH_ID;
        [Report(IsVisible = false)]
        public int PAYMENT_CASH_ID { get => _PAYMENT_CASH_ID; set => _PAYMENT_CASH_ID = value; }
        private int _IS_EINVOCE_CUSTOMER;
        [Report(IsVisible = false)]
        public int IS_EINVOCE_CUSTOMER { get => _IS_EINVOCE_CUSTOMER; set => _IS_EINVOCE_CUSTOMER = value; }
        private string _EMAIL;
        [Report(IsVisible = false)]
        public string EMAIL { get { if (_EMAIL == null) _EMAIL = ""; return _EMAIL; ; } set => _EMAIL = value; }
        private double _GEN_DISC_RATE;
        [Report(IsVisible = false)]
        public double GEN_DISC_RATE { get => _GEN_DISC_RATE; set => _GEN_DISC_RATE = value; }
        private int _DISC_TYPE;
        [Report(IsVisible = false)]
        public int DISC_TYPE { get => _DISC_TYPE; set => _DISC_TYPE = value; }
        /// <summary>
        /// TRANSFER_ERROR starts as "" from the constructor and keeps reading as "" if null is
        /// assigned later.
        /// </summary>
        private string _TRANSFER_ERROR;
        [Report(IsVisible = false)]
        public string TRANSFER_ERROR { get { if (_TRANSFER_ERROR == null) _TRANSFER_ERROR = ""; return _TRANSFER_ERROR; ; } set => _TRANSFER_ERROR = value; }
        private bool _CREATE_INVOICE_AFTERORDER;
        [Report(IsVisible = false)]
        public bool CREATE_INVOICE_AFTERORDER { get => _CREATE_INVOICE_AFTERORDER; set => _CREATE_INVOICE_AFTERORDER = value; }
        private bool _CREATE_WAYBILL_AFTERORDER;
        [Report(IsVisible = false)]
        public bool CREATE_WAYBILL_AFTERORDER { get => _CREATE_WAYBILL_AFTERORDER; set => _CREATE_WAYBILL_AFTERORDER = value; }
        private string _GEN_EXPL1;
        [Report(IsVisible = false)]
        public string GEN_EXPL1 { get { if (_GEN_EXPL1 == null) _GEN_EXPL1 = ""; return _GEN_EXPL1; ; } set => _GEN_EXPL1 = value; }
        private string _GEN_EXPL2;
        [Report(IsVisible = false)]
        public string GEN_EXPL2 { get { if (_GEN_EXPL2 == null) _GEN_EXPL2 = ""; return _GEN_EXPL2; ; } set => _GEN_EXPL2 = value; }
        private string _GEN_EXPL3;
        [Report(IsVisible = false)]
        public string GEN_EXPL3 { get { if (_GEN_EXPL3 == null) _GEN_EXPL3 = ""; return _GEN_EXPL3; ; } set => _GEN_EXPL3 = value; }
        private string _GEN_EXPL4;
        [Report(IsVisible = false)]
        public string GEN_EXPL4 { get { if (_GEN_EXPL4 == null) _GEN_EXPL4 = ""; return _GEN_EXPL4; ; } set => _GEN_EXPL4 = value; }
        private string _GEN_EXPL5;
        [Report(IsVisible = false)]
        public string GEN_EXPL5 { get { if (_GEN_EXPL5 == null) _GEN_EXPL5 = ""; return _GEN_EXPL5; ; } set => _GEN_EXPL5 = value; }
        private string _GEN_EXPL6;
        [Report(IsVisible = false)]
        public string GEN_EXPL6 { get { if (_GEN_EXPL6 == null) _GEN_EXPL6 = ""; return _GEN_EXPL6; ; } set => _GEN_EXPL6 = value; }
        private double _VAT_RATE;
        [Report(IsVisible = false)]
        public double VAT_RATE { get => _VAT_RATE; set => _VAT_RATE = value; }
        private double _VAT_TOTAL;
        [Report(IsVisible = false)]
        public double VAT_TOTAL { get => _VAT_TOTAL; set => _VAT_TOTAL = value; }
        private double _GROSS_TOTAL;
        [Report(IsVisible = false)]
        public double GROSS_TOTAL { get => _GROSS_TOTAL; set => _GROSS_TOTAL = value; }
        private double _LINE_DISCOUNTS;
        [Report(IsVisible = false)]
        public double LINE_DISCOUNTS { get => _LINE_DISCOUNTS; set => _LINE_DISCOUNTS = value; }
        private double _ADD_DISCONTS;
        [Report(IsVisible = false)]
        public double ADD_DISCONTS { get => _ADD_DISCONTS; set => _ADD_DISCONTS = value; }
        /// <summary>
        /// TOTAL_DISCOUNTS and TOTAL_DISCOUNTED are separate fields, and the constructor sets only
        /// TOTAL_DISCOUNTED.
        /// </summary>
        private double _TOTAL_DISCOUNTS;
        [Report(IsVisible = false)]
        public double TOTAL_DISCOUNTS { get => _TOTAL_DISCOUNTS; set => _TOTAL_DISCOUNTS = value; }
        private double _TOTAL_DISCOUNTED;
        [Report(IsVisible =false)]
        public double TOTAL_DISCOUNTED { get => _TOTAL_DISCOUNTED; set => _TOTAL_DISCOUNTED = value; }
        private double _SUBTOTAL;
        [Report(IsVisible = false)]
        public double SUBTOTAL { get => _SUBTOTAL; set => _SUBTOTAL = value; }
        private string _DISTRIC;
        [Report(IsVisible = false)]
        public string DISTRIC { get { if (_DISTRIC == null) _DISTRIC = ""; return _DISTRIC; ; } set => _DISTRIC = value; }
        private string _TAXOFFICE;
        [Report(IsVisible = false)]
        public string TAXOFFICE { get { if (_TAXOFFICE == null) _TAXOFFICE = ""; return _TAXOFFICE; ; } set => _TAXOFFICE = value; }
        private string _TAXNUMBER;
        [Report(IsVisible = false)]
        public string TAXNUMBER { get { if (_TAXNUMBER == null) _TAXNUMBER = ""; return _TAXNUMBER; ; } set => _TAXNUMBER = value; }
        /// <summary>
        /// TCKNUMBER is not set in the constructor, but its guarded getter still yields "" while
        /// the field is unset.
        /// </summary>
        private string _TCKNUMBER;
        [Report(IsVisible = false)]
        public string TCKNUMBER { get { if (_TCKNUMBER == null) _TCKNUMBER = ""; return _TCKNUMBER; ; } set => _TCKNUMBER = value; }
        private int _PAYMENT_REF;
        [Report(IsVisible = false)]
        public int PAYMENT_REF { get => _PAYMENT_REF; set => _PAYMENT_REF = value; }
        private int _SHIP_ADDRESS_ID;
        [Report(IsVisible = false)]
        public int SHIP_ADDRESS_ID { get => _SHIP_ADDRESS_ID; set => _SHIP_ADDRESS_ID = value; }
        private string _ADDRESS1;
        [Report(IsVisible = false)]
        public string ADDRESS1 { get { if (_ADDRESS1 == null) _ADDRESS1 = ""; return _ADDRESS1; ; } set => _ADDRESS1 = value; }
        private string _ADDRESS2;
        [Report(IsVisible = false)]
        public string ADDRESS2 { get { if (_ADDRESS2 == null) _ADDRESS2 = ""; return _ADDRESS2; ; } set => _ADDRESS2 = value; }
        /// <summary>
        /// CUSTOMERSPECODE has no null guard and returns whatever was last assigned, null included;
        /// the constructor starts it at "".
        /// </summary>
        private string _CUSTOMERSPECODE;
        [Report(IsVisible = false)]
        public string CUSTOMERSPECODE { get => _CUSTOMERSPECODE; set => _CUSTOMERSPECODE = value; }
        private string _TRADING_GRP;
        [Report(IsVisible = false)]
        public string TRADING_GRP { get { if (_TRADING_GRP == null) _TRADING_GRP = ""; return _TRADING_GRP; ; } set => _TRADING_GRP = value; }
        /// <summary>
        /// CUSTOMER_ID is never set by the constructor and relies on the int default of 0.
        /// </summary>
        private int _CUSTOMER_ID;
        [Report(IsVisible = false)]
        public int CUSTOMER_ID { get => _CUSTOMER_ID; set => _CUSTOMER_ID = value; }
        /// <summary>
        /// TIME holds the HH:mm text built in the constructor and, like DATE, returns any assigned
        /// value without a null guard.
        /// </summary>
        private string _TIME;
        [Report(IsVisible = false)]
        public string TIME { get => _TIME; set => _TIME = value; }
        private int _BRANCH_NR;
        [Report(IsVisible = false)]
        public int BRANCH_NR { get => _BRANCH_NR; set => _BRANCH_NR = value; }
        private int _DEPARTMENT_NR;
        [Report(IsVisible = false)]
        public int DEPARTMENT_NR { get => _DEPARTMENT_NR; set => _DEPARTMENT_NR = value; }
        private int _WAREHOUSE_NUMBER;
        [Report(IsVisible = false)]
        public int WAREHOUSE_NUMBER { get => _WAREHOUSE_NUMBER; set => _WAREHOUSE_NUMBER = value; }
        private int _WAREHOUSE_COST_GROUP;
        [Report(IsVisible = false)]
        public int WAREHOUSE_COST_GROUP { get => _WAREHOUSE_COST_GROUP; set => _WAREHOUSE_COST_GROUP = value; }
        private int _SALESMAN_ID;
        [Report(IsVisible = false)]
        public int SALESMAN_ID { get => _SALESMAN_ID; set => _SALESMAN_ID = value; }
        private string _GUID;
        [Report(IsVisible = false)]
        public string GUID { get => _GUID; set => _GUID = value; }
        /// <summary>
        /// STATUS and SOURCE both start at 0 in the constructor.
        /// </summary>
        private int _STATUS;
        [Report(IsVisible = false)]
        public int STATUS { get => _STATUS; set => _STATUS = value; }
        private int _SOURCE;
        [Report(IsVisible = false)]
        public int SOURCE { get => _SOURCE; set => _SOURCE = value; }
        /// <summary>
        /// TRCODE starts at 0 together with the empty TRNAME. TRCURR and LINEEXCTYP are not set by
        /// the constructor and start at the int default of 0.
        /// </summary>
        private int _TRCODE;
        [Report(IsVisible = false)]
        public int TRCODE { get => _TRCODE; set => _TRCODE = value; }
        private int _TRCURR;
        [Report(IsVisible = false)]
        public int TRCURR { get => _TRCURR; set => _TRCURR = value; }
        private int _LINEEXCTYP;
        [Report(IsVisible = false)]
        public int LINEEXCTYP { get => _LINEEXCTYP; set => _LINEEXCTYP = value; }
        /// <summary>
        /// COMMON_REFNO and LOGO_REC_REFNO are both set to 0 at the start of the constructor.
        /// </summary>
        private int _COMMON_REFNO;
        [Report(IsVisible = false)]
        public int COMMON_REFNO { get => _COMMON_REFNO; set => _COMMON_REFNO = value; }
    }
}

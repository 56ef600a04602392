/*
 * Holds one stock price row as plain mutable data: codes and names for the price, customer and
 * stock, references, the price with its unit, VAT and currency fields, priority, type, a date
 * range as strings, SPECODE fields and a balance. The constructor presets most members. The
 * SPECODE getters and STGRPCODE turn a stored null into "". No member is computed from another;
 * PRICE, COSTPRICE and NEWPRICE, for example, are each stored separately.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockPrice
    {
        /// <summary>
        /// CODE/NAME, STOCKCODE/STOCKNAME and CUSTOMERCODE/CUSTOMERNAME are separate pairs. Each is
        /// assigned on its own, and nothing keeps them in step.
        /// </summary>
        private string _CODE;
        private string _NAME;
        private string _CUSTOMERCODE;
        private int _STOCKREF;
        /// <summary>
        /// PRICE is a double, so values such as 0.1 are held as the nearest binary fraction rather
        /// than exactly.
        /// </summary>
        private double _PRICE;
        private int _UOMREF;
        private string _UNITNAME;
        private int _VAT_INC;
        private int _CURRENCY;
        private string _CURRENCY_NAME;
        private int _PRIORITY;
        private int _TYPE;
        private string _BEGDATE;
        private string _ENDDATE;
        private int _PAYPLAN_REF;
        private string _TIG;
        private string _SPECODE;
        private string _SPECODE2;
        private string _SPECODE3;
        private string _SPECODE4;
        private string _SPECODE5;
        private string _CYPHCODE;
        private string _DEFINITION_;

        private string _VARIANTCODE;

        private string _VATSTATUS;

        private string _CUSTOMERNAME;

        private string _STOCKCODE;

        private string _STOCKNAME;

        private double _COSTPRICE;

        private double _NEWPRICE;
        private string _STGRPCODE;
        private int _USREF;
        private double _BALANCE;

        /// <summary>
        /// Fills most members. COSTPRICE, NEWPRICE and USREF are not assigned here and keep their
        /// field defaults of 0.0, 0.0 and 0.
        /// </summary>
        public eStockPrice()
        {
            this.CODE = "";
            this.NAME = "";
            this.CUSTOMERCODE = "";
            this.CUSTOMERNAME = "";
            this.STOCKREF = 0;
            this.PRICE = 0;
            this.UOMREF = 0;
            this.UNITNAME = "";
            this.VAT_INC = 0;
            // CURRENCY and CURRENCY_NAME are set together only here. Assigning one later does not
            // update the other, so changing the currency means setting both.
            this.CURRENCY = 160;
            this.CURRENCY_NAME = "TL";
            this.PRIORITY = 0;
            // TYPE starts at 2 rather than 0, so a price built without an explicit TYPE carries
            // that value.
            this.TYPE = 2;
            // Unlike eSalesCondition, the date range starts as two empty strings, not today's
            // date.
            this.BEGDATE = "";
            this.ENDDATE = "";

            this.STOCKCODE = "";
            this.STOCKNAME = "";
            this.VATSTATUS = "";
            this.SPECODE = "";
            this.SPECODE2 = "";
            this.SPECODE3 = "";
            this.SPECODE4 = "";
            this.SPECODE5 = "";
            this.CYPHCODE = "";
            this.STGRPCODE = "";
            this.PAYPLAN_REF = 0;
            this.TIG = "";
            this.DEFINITION_ = "";
            this.BALANCE = 0.0;
            this.VARIANTCODE = "";
        }
        public string CODE
        {
            get { return _CODE; }
            set { _CODE = value; }
        }
        public string NAME
        {
            get { return _NAME; }
            set { _NAME = value; }
        }
        public string CUSTOMERCODE
        {
            get { return _CUSTOMERCODE; }
            set { _CUSTOMERCODE = value; }
        }
        public int STOCKREF
        {
            get { return _STOCKREF; }
            set { _STOCKREF = value; }
        }
        public double PRICE
        {
            get { return _PRICE; }
            set { _PRICE = value; }
        }
        public int UOMREF
        {
            get { return _UOMREF; }
            set { _UOMREF = value; }
        }
        public string UNITNAME
        {
            get { return _UNITNAME; }
            set { _UNITNAME = value; }
        }
        /// <summary>
        /// VAT_INC is an int and VATSTATUS a separate string, and neither is derived from the
        /// other.
        /// </summary>
        public int VAT_INC
        {
            get { return _VAT_INC; }
            set { _VAT_INC = value; }
        }
        public int CURRENCY
        {
            get { return _CURRENCY; }
            set { _CURRENCY = value; }
        }
        public string CURRENCY_NAME
        {
            get { return _CURRENCY_NAME; }
            set { _CURRENCY_NAME = value; }
        }
        public int PRIORITY
        {
            get { return _PRIORITY; }
            set { _PRIORITY = value; }
        }
        public int TYPE
        {
            get { return _TYPE; }
            set { _TYPE = value; }
        }
        public string BEGDATE
        {
            get { return _BEGDATE; }
            set { _BEGDATE = value; }
        }
        public string ENDDATE
        {
            get { return _ENDDATE; }
            set { _ENDDATE = value; }
        }
        public int PAYPLAN_REF
        {
            get { return _PAYPLAN_REF; }
            set { _PAYPLAN_REF = value; }
        }
        public string TIG
        {
            get { return _TIG; }
            set { _TIG = value; }
        }
        /// <summary>
        /// The five SPECODE getters return "" when the field is null, so after SPECODE3 = null the
        /// property still reads "". CYPHCODE, TIG and the other strings have no such guard.
        /// </summary>
        public string SPECODE
        {
            get { return _SPECODE != null ? _SPECODE : ""; }
            set { _SPECODE = value; }
        }
        public string SPECODE2
        {
            get { return _SPECODE2 != null ? _SPECODE2 : ""; }
            set { _SPECODE2 = value; }
        }
        public string SPECODE3
        {
            get { return _SPECODE3 != null ? _SPECODE3 : ""; }
            set { _SPECODE3 = value; }
        }
        public string SPECODE4
        {
            get { return _SPECODE4 != null ? _SPECODE4 : ""; }
            set { _SPECODE4 = value; }
        }
        public string SPECODE5
        {
            get { return _SPECODE5 != null ? _SPECODE5 : ""; }
            set { _SPECODE5 = value; }
        }
        public string CYPHCODE
        {
            get { return _CYPHCODE; }
            set { _CYPHCODE = value; }
        }
        public string DEFINITION_
        {
            get { return _DEFINITION_; }
            set { _DEFINITION_ = value; }
        }
        public string VARIANTCODE
        {
            get { return _VARIANTCODE; }
            set { _VARIANTCODE = value; }
        }
        public string VATSTATUS
        {
            get { return _VATSTATUS; }
            set { _VATSTATUS = value; }
        }
        public string CUSTOMERNAME
        {
            get { return _CUSTOMERNAME; }
            set { _CUSTOMERNAME = value; }
        }
        public string STOCKCODE
        {
            get { return _STOCKCODE; }
            set { _STOCKCODE = value; }
        }
        public string STOCKNAME
        {
            get { return _STOCKNAME; }
            set { _STOCKNAME = value; }
        }
        public double COSTPRICE
        {
            get { return _COSTPRICE; }
            set { _COSTPRICE = value; }
        }
        public double NEWPRICE
        {
            get { return _NEWPRICE; }
            set { _NEWPRICE = value; }
        }
        /// <summary>
        /// STGRPCODE shares the SPECODE null guard, so it never reads null.
        /// </summary>
        public string STGRPCODE
        {
            get { return _STGRPCODE != null ? _STGRPCODE : ""; }
            set { _STGRPCODE = value; }
        }
        public int USREF
        {
            get { return _USREF; }
            set { _USREF = value; }
        }
        /// <summary>
        /// BALANCE is stored as given, not computed from any price or unit field.
        /// </summary>
        public double BALANCE
        {
            get { return _BALANCE; }
            set { _BALANCE = value; }
        }
    }
}

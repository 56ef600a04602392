/*
 * Holds one customer's last recorded price for an item as a plain property bag: identifiers, a
 * text date, gross and net prices in local and foreign currency, amount, unit and VAT fields, and
 * the customer name. Every property is a simple get/set over a private field with no validation or
 * derived values, so whatever a caller assigns is read back unchanged. The constructor gives most
 * members a starting value, and the members it skips keep the language defaults.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eCustomerLastPrice
    {
        /// <summary>
        /// Members not assigned here (UOMREF, CURRENCY_GROSSPRICE, CURRENCY_NETPRICE, CURRENCY_NR,
        /// LINEEXCTYP and CURRENCY_CODE) keep the language defaults: 0 for the numbers and null for
        /// CURRENCY_CODE, unlike UNITNAME and CUSTOMER_NAME, which start as empty strings.
        /// </summary>
        public eCustomerLastPrice()
        {
            this.ITEM_ID = 0;
            this.CUSTOMER_ID = 0;
            this.DATE_ = "";
            this.GROSS_PRICE = 0;
            this.NET_PRICE = 0;
            this.AMOUNT = 0;
            this.UNITNAME = "";
            this.CUSTOMER_NAME = "";
            // UINFO1 and UINFO2 are the only numeric members that start at 1 instead of 0.
            this.UINFO1 = 1;
            this.UINFO2 = 1;
            this.VATINC = 0;
            this.VAT = 0;
        }

        private int _ITEM_ID;
        public int ITEM_ID
        {
            get { return _ITEM_ID; }
            set { _ITEM_ID = value; }
        }

        private int _CUSTOMER_ID;
        public int CUSTOMER_ID
        {
            get { return _CUSTOMER_ID; }
            set { _CUSTOMER_ID = value; }
        }

        /// <summary>
        /// The date is kept as a string and is neither parsed nor format-checked, so its layout is
        /// whatever the caller supplies.
        /// </summary>
        private string _DATE_;
        public string DATE_
        {
            get { return _DATE_; }
            set { _DATE_ = value; }
        }

        private double _GROSS_PRICE;
        public double GROSS_PRICE
        {
            get { return _GROSS_PRICE; }
            set { _GROSS_PRICE = value; }
        }

        private double _NET_PRICE;
        public double NET_PRICE
        {
            get { return _NET_PRICE; }
            set { _NET_PRICE = value; }
        }

        private double _AMOUNT;
        public double AMOUNT
        {
            get { return _AMOUNT; }
            set { _AMOUNT = value; }
        }

        private int _UOMREF;
        public int UOMREF
        {
            get { return _UOMREF; }
            set { _UOMREF = value; }
        }

        private string _UNITNAME;
        public string UNITNAME
        {
            get { return _UNITNAME; }
            set { _UNITNAME = value; }
        }

        private double _UINFO1;
        public double UINFO1
        {
            get { return _UINFO1; }
            set { _UINFO1 = value; }
        }
        private double _UINFO2;
        public double UINFO2
        {
            get { return _UINFO2; }
            set { _UINFO2 = value; }
        }



        private double _CURRENCY_GROSSPRICE;
        public double CURRENCY_GROSSPRICE
        {
            get { return _CURRENCY_GROSSPRICE; }
            set { _CURRENCY_GROSSPRICE = value; }
        }

        private double _CURRENCY_NETPRICE;
        public double CURRENCY_NETPRICE
        {
            get { return _CURRENCY_NETPRICE; }
            set { _CURRENCY_NETPRICE = value; }
        }

        private int _CURRENCY_NR;
        public int CURRENCY_NR
        {
            get { return _CURRENCY_NR; }
            set { _CURRENCY_NR = value; }
        }

        private string _CURRENCY_CODE;
        public string CURRENCY_CODE
        {
            get { return _CURRENCY_CODE; }
            set { _CURRENCY_CODE = value; }
        }

        private int _LINEEXCTYP;
        public int LINEEXCTYP
        {
            get { return _LINEEXCTYP; }
            set { _LINEEXCTYP = value; }
        }

        /// <summary>
        /// VATINC is an int and VAT a double, and nothing here ties either to GROSS_PRICE or
        /// NET_PRICE, so any relationship between them must be kept by the code that fills them.
        /// </summary>
        private int _VATINC;
        public int VATINC
        {
            get { return _VATINC; }
            set { _VATINC = value; }
        }

        private double _VAT;
        public double VAT
        {
            get { return _VAT; }
            set { _VAT = value; }
        }

        private string _CUSTOMER_NAME;
        public string CUSTOMER_NAME
        {
            get { return _CUSTOMER_NAME; }
            set { _CUSTOMER_NAME = value; }
        }



        
    }
}

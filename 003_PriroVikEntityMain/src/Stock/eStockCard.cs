/*
 * Holds one stock card as a mutable set of properties: scalar codes, names, VAT values, balances,
 * measures and a cost price, plus optional lists of units, prices, warehouse balances, customer
 * price rows, sales discounts and variants, and one default serial number. Nothing is loaded or
 * computed here; callers fill the properties in any order and read them back. The constructor
 * leaves all eleven lists and the serial number null, numbers at 0 and most strings empty. Most
 * string getters return "" for a null field without rewriting it, while MARKCODE, MARKNAME,
 * PICTURE and UNITLY_AMOUNT return the stored value, null included.
 */
using System.Collections.Generic;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.i2bProcess;

namespace PriroVik.EntityMain.Stock
{
    public class eStockCard
    {
        /// <summary>
        /// Only sets defaults and reads nothing from any store. Afterwards each list property is
        /// null, so code that adds rows must assign a list first, e.g. card.Units = new
        /// List&lt;eStockUnit&gt;() before card.Units.Add(unit), or a NullReferenceException
        /// follows.
        /// </summary>
        public eStockCard()
        {
            this._Price = null;
            this._Units = null;
            this._WarehouseBalance = null;
            this._CustomerLastPrice = null;
            this._SalesDiscounts = null;
            this._Top10PurchasePrice = null;
            this._Top10SalesPrice = null;
            this._PrefferedTop5Customer = null;
            this._Top10Salesman = null;
            this._MonthlySalesAmount = null;
            this._DefaultSerialNumber = null;
            this._Variants = null;

            // Numbers start at 0, so a LOGICALREF or UNITSETREF of 0 on a card can be either a
            // real 0 or a value never set; this class keeps no flag to tell them apart.
            this._LOGICALREF = 0;
            this._ACTIVE = 0;
            this._CARDTYPE = 0;
            // Strings start empty, so even the pass-through getters such as MARKCODE read "" until
            // a caller stores null.
            this._CODE = "";
            this._NAME = "";
            this._STGRPCODE = "";
            this._SPECODE = "";
            this._pVAT = 0;
            this._sVAT = 0;
            this._TRACKTYPE = 0;
            this._CANCONFIGURE = 0;
            this._VARIANTREF = 0;
            this._UNITSETREF = 0;
            this._MARKCODE = "";
            this._MARKNAME = "";
            this._SPECODE2 = "";
            this._SPECODE3 = "";
            this._SPECODE4 = "";
            this._SPECODE5 = "";
            // The three balance fields are stored independently; setting BALANCE or RESERVED does
            // not recompute AVAILABLE_BALANCE, so whoever fills the card decides how they relate.
            this._BALANCE = 0;
            this._RESERVED = 0;
            this._AVAILABLE_BALANCE = 0;
            this._PICTURE = "";
            this._CYPHCODE = "";
            this._QUICKAMOUNT = "";
            this._VOLUME = 0;
            this._WEIGHT = 0;
            this._GROSS_VOLUME = 0;
            this._GROSS_WEIGHT = 0;
            this._CUSTOM_AREA = "";
            this._UNITLY_AMOUNT = "";
            this._COST_PRICE = 0;
        }

        private List<eStockUnit> _Units;
        /// <summary>
        /// The getter hands out the stored list itself and the setter keeps the caller's list
        /// without copying, so changes made through either reference show up on this card; the same
        /// holds for every list property below.
        /// </summary>
        public List<eStockUnit> Units
        {
            get { return _Units; }
            set { _Units = value; }
        }

        private List<eStockPrice> _Price;
        public List<eStockPrice> Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private List<eStockBalance> _WarehouseBalance;
        public List<eStockBalance> WarehouseBalance
        {
            get { return _WarehouseBalance; }
            set { _WarehouseBalance = value; }
        }

        private List<eCustomerLastPrice> _CustomerLastPrice;
        public List<eCustomerLastPrice> CustomerLastPrice
        {
            get { return _CustomerLastPrice; }
            set { _CustomerLastPrice = value; }
        }

        /// <summary>
        /// Top10SalesPrice, Top10PurchasePrice, PrefferedTop5Customer, Top10Salesman and
        /// MonthlySalesAmount all use eCustomerLastPrice as element type; no length cap or sort
        /// order is applied here, so the counts in the names are not enforced by this class.
        /// </summary>
        private List<eCustomerLastPrice> _Top10SalesPrice;
        public List<eCustomerLastPrice> Top10SalesPrice
        {
            get { return _Top10SalesPrice; }
            set { _Top10SalesPrice = value; }
        }

        private List<eCustomerLastPrice> _Top10PurchasePrice;
        public List<eCustomerLastPrice> Top10PurchasePrice
        {
            get { return _Top10PurchasePrice; }
            set { _Top10PurchasePrice = value; }
        }

        private List<eCustomerLastPrice> _PrefferedTop5Customer;
        public List<eCustomerLastPrice> PrefferedTop5Customer
        {
            get { return _PrefferedTop5Customer; }
            set { _PrefferedTop5Customer = value; }
        }

        private List<eCustomerLastPrice> _Top10Salesman;
        public List<eCustomerLastPrice> Top10Salesman
        {
            get { return _Top10Salesman; }
            set { _Top10Salesman = value; }
        }

        private List<eCustomerLastPrice> _MonthlySalesAmount;
        public List<eCustomerLastPrice> MonthlySalesAmount
        {
            get { return _MonthlySalesAmount; }
            set { _MonthlySalesAmount = value; }
        }

        /// <summary>
        /// A single object, not a list; it is null after construction, so check it before reading
        /// its members.
        /// </summary>
        private eStockSerialNumber _DefaultSerialNumber;
        public eStockSerialNumber DefaultSerialNumber
        {
            get { return _DefaultSerialNumber; }
            set { _DefaultSerialNumber = value; }
        }

        private List<eStockVariant> _Variants;
        public List<eStockVariant> Variants
        {
            get { return _Variants; }
            set { _Variants = value; }
        }

        /// <summary>
        /// Plain doubles with no ordering, range or count rule here; null after construction, so an
        /// empty list and a list never assigned are different states.
        /// </summary>
        private List<double> _SalesDiscounts;
        public List<double> SalesDiscounts
        {
            get { return _SalesDiscounts; }
            set { _SalesDiscounts = value; }
        }

        /// <summary>
        /// Not assigned in the constructor, so it starts at the int default of 0.
        /// </summary>
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _LOGICALREF;
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }

        private int _ACTIVE;
        public int ACTIVE
        {
            get { return _ACTIVE; }
            set { _ACTIVE = value; }
        }

        private int _CARDTYPE;
        public int CARDTYPE
        {
            get { return _CARDTYPE; }
            set { _CARDTYPE = value; }
        }

        private string _CODE;
        public string CODE
        {
            get
            {
                // Guards only on read: card.CODE = null leaves the field null, yet card.CODE
                // returns "". The same pattern repeats in NAME, STGRPCODE, the SPECODE getters,
                // SHELFCODE, CYPHCODE, QUICKAMOUNT and CUSTOM_AREA.
                if (_CODE != null)
                    return _CODE;
                else
                    return "";
            }
            set { _CODE = value; }
        }

        private string _NAME;
        public string NAME
        {
            get
            {
                if (_NAME != null)
                    return _NAME;
                else
                    return "";
            }
            set { _NAME = value; }
        }

        private int _TRACKTYPE;
        public int TRACKTYPE
        {
            get { return _TRACKTYPE; }
            set { _TRACKTYPE = value; }
        }

        private int _CANCONFIGURE;
        public int CANCONFIGURE
        {
            get { return _CANCONFIGURE; }
            set { _CANCONFIGURE = value; }
        }

        private int _VARIANTREF;
        public int VARIANTREF
        {
            get { return _VARIANTREF; }
            set { _VARIANTREF = value; }
        }

        private string _STGRPCODE;
        public string STGRPCODE
        {
            get
            {
                if (_STGRPCODE != null)
                    return _STGRPCODE;
                else
                    return "";
            }
            set { _STGRPCODE = value; }
        }

        private string _SPECODE;
        public string SPECODE
        {
            get
            {
                if (_SPECODE != null)
                    return _SPECODE;
                else
                    return "";
            }
            set { _SPECODE = value; }
        }

        /// <summary>
        /// pVAT and sVAT are stored separately with no range check; neither is derived from the
        /// other.
        /// </summary>
        private double _pVAT;
        public double pVAT
        {
            get { return _pVAT; }
            set { _pVAT = value; }
        }

        private double _sVAT;
        public double sVAT
        {
            get { return _sVAT; }
            set { _sVAT = value; }
        }

        private int _UNITSETREF;
        public int UNITSETREF
        {
            get { return _UNITSETREF; }
            set { _UNITSETREF = value; }
        }

        private string _MARKCODE;
        public string MARKCODE
        {
            // No null guard, unlike CODE and NAME: if null is assigned, MARKCODE and MARKNAME
            // return null, so check before calling string methods on them.
            get { return _MARKCODE; }
            set { _MARKCODE = value; }
        }

        private string _MARKNAME;
        public string MARKNAME
        {
            get { return _MARKNAME; }
            set { _MARKNAME = value; }
        }

        private string _SPECODE2;
        public string SPECODE2
        {
            get
            {
                if (_SPECODE2 != null)
                    return _SPECODE2;
                else
                    return "";
            }
            set { _SPECODE2 = value; }
        }

        private string _SPECODE3;
        public string SPECODE3
        {
            get
            {
                if (_SPECODE3 != null)
                    return _SPECODE3;
                else
                    return "";
            }
            set { _SPECODE3 = value; }
        }

        private string _SPECODE4;
        public string SPECODE4
        {
            get
            {
                if (_SPECODE4 != null)
                    return _SPECODE4;
                else
                    return "";
            }
            set { _SPECODE4 = value; }
        }

        private string _SPECODE5;
        public string SPECODE5
        {
            get
            {
                if (_SPECODE5 != null)
                    return _SPECODE5;
                else
                    return "";
            }
            set { _SPECODE5 = value; }
        }

        private double _BALANCE;
        public double BALANCE
        {
            get { return _BALANCE; }
            set { _BALANCE = value; }
        }

        private double _RESERVED;
        public double RESERVED
        {
            get { return _RESERVED; }
            set { _RESERVED = value; }
        }

        private double _AVAILABLE_BALANCE;
        public double AVAILABLE_BALANCE
        {
            get { return _AVAILABLE_BALANCE; }
            set { _AVAILABLE_BALANCE = value; }
        }

        private string _PICTURE;
        public string PICTURE
        {
            // Returns the stored value as is; it starts empty but can be null after assignment.
            get { return _PICTURE; }
            set { _PICTURE = value; }
        }

        /// <summary>
        /// Not assigned in the constructor, so the field starts null; the getter still reads ""
        /// from the start.
        /// </summary>
        private string _SHELFCODE;
        public string SHELFCODE
        {
            get
            {
                if (_SHELFCODE != null)
                    return _SHELFCODE;
                else
                    return "";
            }
            set { _SHELFCODE = value; }
        }

        private string _CYPHCODE;
        public string CYPHCODE
        {
            get
            {
                if (_CYPHCODE != null)
                    return _CYPHCODE;
                else
                    return "";
            }
            set { _CYPHCODE = value; }
        }

        /// <summary>
        /// Kept as a string, not a number; nothing here parses it, so any text stored is returned
        /// as given, with null read as "".
        /// </summary>
        private string _QUICKAMOUNT;
        public string QUICKAMOUNT
        {
            get
            {
                if (_QUICKAMOUNT != null)
                    return _QUICKAMOUNT;
                else
                    return "";
            }
            set { _QUICKAMOUNT = value; }
        }

        /// <summary>
        /// VOLUME, WEIGHT, GROSS_VOLUME and GROSS_WEIGHT are four independent doubles; none is
        /// computed from another and no unit or sign check is made.
        /// </summary>
        private double _VOLUME;
        public double VOLUME
        {
            get { return _VOLUME; }
            set { _VOLUME = value; }
        }

        private double _WEIGHT;
        public double WEIGHT
        {
            get { return _WEIGHT; }
            set { _WEIGHT = value; }
        }

        private double _GROSS_VOLUME;
        public double GROSS_VOLUME
        {
            get { return _GROSS_VOLUME; }
            set { _GROSS_VOLUME = value; }
        }

        private double _GROSS_WEIGHT;
        public double GROSS_WEIGHT
        {
            get { return _GROSS_WEIGHT; }
            set { _GROSS_WEIGHT = value; }
        }

        private string _CUSTOM_AREA;
        public string CUSTOM_AREA
        {
            get
            {
                if (_CUSTOM_AREA != null)
                    return _CUSTOM_AREA;
                else
                    return "";
            }
            set { _CUSTOM_AREA = value; }
        }

        private string _UNITLY_AMOUNT;
        public string UNITLY_AMOUNT
        {
            // Same value type as QUICKAMOUNT but without its null guard, so a stored null comes
            // back as null.
            get { return _UNITLY_AMOUNT; }
            set { _UNITLY_AMOUNT = value; }
        }

        /// <summary>
        /// One double kept apart from the Price list; the class does not reconcile the two.
        /// </summary>
        private double _COST_PRICE;
        public double COST_PRICE
        {
            get { return _COST_PRICE; }
            set { _COST_PRICE = value; }
        }

    }
}

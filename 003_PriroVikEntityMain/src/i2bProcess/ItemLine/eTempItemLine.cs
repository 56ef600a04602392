/*
 * Stores the values of a single line (quantities, prices, discount rates and totals, tax figures,
 * codes and references) as settable properties. It has no behaviour beyond storage and defaulting.
 * The constructor gives most numbers 0 and most strings "". The exceptions are AMOUNT and the four
 * unit-info values, which start at 1; DELIVERY_DATE, which starts as today's local date in text;
 * and PRCURRCODE, which starts as a fixed code. Most string getters turn a stored null into "",
 * but four of them return null if null was assigned. No property derives or checks another, so
 * totals stay consistent only if callers keep them so.
 */
using System;

namespace PriroVik.EntityMain.i2bProcess.ItemLine
{
    /// <summary>
    /// Every property is a simple field wrapper with no locking, so an instance shared across
    /// threads needs outside synchronisation.
    /// </summary>
    public class eTempItemLine
    {
        /// <summary>
        /// Five properties are not assigned here: T_TOTAL, PRCURR, AMOUNT_TOBE_DELIVERED,
        /// SHIPPED_AMOUNT and REMAINED_AMOUNT. They keep the CLR default of 0, so every numeric
        /// property of a new instance has a defined value.
        /// </summary>
        public eTempItemLine()
        {
            // Numeric fields start at 0, which matches the int and double defaults; these lines
            // record the starting state rather than change it.
            this.FICHE_ID = 0;
            this.IO_CODE = 0;
            this.SOURCE_ = 0;
            // String fields start as "" rather than null, so even the getters without a null guard
            // return a non-null value on a fresh instance.
            this.SOURCE_NAME = "";
            this.TRACKTYPE = 0;
            this.VARIANTREF = 0;
            this.VARIANTCODE = "";
            this.STOCKREF = 0;
            this.STOCK_CODE = "";
            this.STOCK_NAME = "";
            this.UNIT_NAME = "";
            this.SECOND_UNIT_NAME = "";
            this.BARCODE = "";
            // The statements run top to bottom, and AMOUNT is assigned again with 1 further down,
            // so this 0 never survives construction.
            this.AMOUNT = 0;
            this.SECOND_AMOUNT = 0;
            this.PRICE = 0;
            this.TOTAL = 0;
            this.DISC1_RATE = 0;
            this.DISC2_RATE = 0;
            this.DISC3_RATE = 0;
            this.DISC4_RATE = 0;
            this.DISC5_RATE = 0;
            this.DISC6_RATE = 0;
            this.DISC1_TOTAL = 0;
            this.DISC2_TOTAL = 0;
            this.DISC3_TOTAL = 0;
            this.DISC4_TOTAL = 0;
            this.DISC5_TOTAL = 0;
            this.DISC6_TOTAL = 0;
            this.ITEM_DISC_TOTAL = 0;
            this.GEN_DISC_TOTAL = 0;
            this.DISC_TOTAL = 0;
            this.LINE_TOTAL = 0;
            this.LINE_NUMBER = 0;
            this.NET_TOTAL = 0;
            this.NET_PRICE = 0;
            // Uses the machine's local clock, with the text formatted as a four-digit year,
            // two-digit month and two-digit day joined by hyphens. The property is a string, so
            // any code that parses it later depends on this exact layout.
            this.DELIVERY_DATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            this.DELIVERY_CODE = "";
            this.DetailForScreen = "";
            this.CARDTYPE = 0;
            this.LINETYPE = 0;
            this.SOURCEINDEX = 0;
            this.SOURCECOSTGRP = 0;
            // This later assignment overrides the earlier 0, so a new line starts with AMOUNT 1.
            // PRICE and TOTAL are set again to the 0 they already held.
            this.AMOUNT = 1;
            this.PRICE = 0;
            this.TOTAL = 0;
            this.LINEEXP = "";
            this.UOMREF = 0;
            this.USREF = 0;
            // The four unit-info values start at 1, unlike the other numeric fields, so a new
            // instance holds no zero in them until a caller assigns one.
            this.UINFO1 = 1;
            this.UINFO2 = 1;
            this.SECOND_UINFO1 = 1;
            this.SECOND_UINFO2 = 1;
            this.VAT = 0;
            this.VATAMNT = 0;
            this.VATMATRAH = 0;
            this.GLOBTRANS = 0;
            this.PARENTLNREF = 0;
            this.SHIPPED_LOGICALREF = 0;
            this.SHIPPED_FICHEREF = 0;
            this.DISCPER = 0;
            this.LOGICALREF = 0;
            this.SERIAL_NUMBERS = "";
            this.ITEM_SIZE = 0;
            this.ITEM_WEIGHT = 0;
            this.ITEM_GROSS_SIZE = 0;
            this.ITEM_GROSS_WEIGHT = 0;
            this.PRPRICE = 0;
            this.TRCURR = 0;
            // Apart from DELIVERY_DATE, this is the only string that starts non-empty; its getter
            // has no null guard, so assigning null later makes reads return null.
            this.PRCURRCODE = "TL";
            this.TRRATE = 0;
            this.PRRATE = 0;
            this.SHELFCODE = "";
            this.SALESMAN_REF = 0;
            this.SOURCE_FICHEREF = 0;
            this.VAT_INC = 0;
            this.SPECODE1 = "";
            this.SPECODE2 = "";
            // VARIANTREF and VARIANTCODE receive the same 0 and "" they were given above, so the
            // repeat leaves the state unchanged.
            this.VARIANTREF = 0;
            this.VARIANTCODE = "";            
            // False is also the bool default, so a new line is created with this flag cleared.
            this.DONT_RESERVE = false;
            this.SALES_PRICE = 0;
            this.PROM_LINE_NUMBER = 0;
        }
        /// <summary>
        /// Shares its name with eGeneralDiscount.FICHE_ID, but nothing in either class copies a
        /// value from one to the other.
        /// </summary>
        private int _FICHE_ID;
        public int FICHE_ID
        {
            get { return _FICHE_ID; }
            set { _FICHE_ID = value; }
        }

        private int _IO_CODE;
        public int IO_CODE
        {
            get { return _IO_CODE; }
            set { _IO_CODE = value; }
        }

        private int _SOURCE_;
        public int SOURCE_
        {
            get { return _SOURCE_; }
            set { _SOURCE_ = value; }
        }

        private int _LINE_NUMBER;
        public int LINE_NUMBER
        {
            get { return _LINE_NUMBER; }
            set { _LINE_NUMBER = value; }
        }

        private int _TRACKTYPE;
        public int TRACKTYPE
        {
            get { return _TRACKTYPE; }
            set { _TRACKTYPE = value; }
        }

        private int _VARIANTREF;
        public int VARIANTREF
        {
            get { return _VARIANTREF; }
            set { _VARIANTREF = value; }
        }

        private string _VARIANTCODE;
        public string VARIANTCODE
        {
            // A stored null is replaced by "" and written back to the field. After VARIANTCODE =
            // null, the next read returns "" and the backing field is no longer null.
            get { if (_VARIANTCODE == null) { _VARIANTCODE = ""; } return _VARIANTCODE; }
            set { _VARIANTCODE = value; }
        }

        private int _STOCKREF;
        public int STOCKREF
        {
            get { return _STOCKREF; }
            set { _STOCKREF = value; }
        }

        private string _STOCK_CODE;
        public string STOCK_CODE
        {
            // Uses the same write-back null guard as VARIANTCODE, as do STOCK_NAME, BARCODE,
            // SOURCE_NAME, UNIT_NAME, SECOND_UNIT_NAME, DELIVERY_CODE, SPECODE1, SPECODE2 and
            // DetailForScreen.
            get { if (_STOCK_CODE == null) { _STOCK_CODE = ""; } return _STOCK_CODE; }
            set { _STOCK_CODE = value; }
        }

        private string _STOCK_NAME;
        public string STOCK_NAME
        {
            get { if (_STOCK_NAME == null) { _STOCK_NAME = ""; } return _STOCK_NAME; }
            set { _STOCK_NAME = value; }
        }

        private string _BARCODE;
        public string BARCODE
        {
            get { if (_BARCODE == null) { _BARCODE = ""; } return _BARCODE; }
            set { _BARCODE = value; }
        }

        private int _CARDTYPE;
        public int CARDTYPE
        {
            get { return _CARDTYPE; }
            set { _CARDTYPE = value; }
        }

        private int _LINETYPE;
        public int LINETYPE
        {
            get { return _LINETYPE; }
            set { _LINETYPE = value; }
        }

        private int _SOURCEINDEX;
        public int SOURCEINDEX
        {
            get { return _SOURCEINDEX; }
            set { _SOURCEINDEX = value; }
        }

        private string _SOURCE_NAME;
        public string SOURCE_NAME
        {
            get { if (_SOURCE_NAME == null) { _SOURCE_NAME = ""; } return _SOURCE_NAME; }
            set { _SOURCE_NAME = value; }
        }

        private int _SOURCECOSTGRP;
        public int SOURCECOSTGRP
        {
            get { return _SOURCECOSTGRP; }
            set { _SOURCECOSTGRP = value; }
        }

        /// <summary>
        /// A double, so fractional quantities are stored as given; the setter does not reject
        /// negatives, zero or NaN.
        /// </summary>
        private double _AMOUNT;
        public double AMOUNT
        {
            get { return _AMOUNT; }
            set { _AMOUNT = value; }
        }

        private double _SECOND_AMOUNT;
        public double SECOND_AMOUNT
        {
            get { return _SECOND_AMOUNT; }
            set { _SECOND_AMOUNT = value; }
        }

        /// <summary>
        /// Setting PRICE or AMOUNT does not recompute TOTAL. For example, with AMOUNT 3 and PRICE
        /// 2.5, TOTAL keeps whatever was last assigned rather than becoming 7.5.
        /// </summary>
        private double _PRICE;
        public double PRICE
        {
            get { return _PRICE; }
            set { _PRICE = value; }
        }

        private double _TOTAL;
        public double TOTAL
        {
            get { return _TOTAL; }
            set { _TOTAL = value; }
        }

        /// <summary>
        /// Not assigned by the constructor, so it starts at the double default of 0.
        /// </summary>
        private double _T_TOTAL;
        public double T_TOTAL
        {
            get { return _T_TOTAL; }
            set { _T_TOTAL = value; }
        }

        private string _LINEEXP;
        public string LINEEXP
        {
            // Unlike the other guarded strings, this getter returns "" without storing it. After
            // LINEEXP = null the field itself stays null, while every read still gives "".
            get { if (_LINEEXP != null) { return this._LINEEXP; } else { return ""; } }
            set { _LINEEXP = value; }
        }

        private string _UNIT_NAME;
        public string UNIT_NAME
        {
            get { if (_UNIT_NAME == null) { _UNIT_NAME = ""; } return _UNIT_NAME; }
            set { _UNIT_NAME = value; }
        }

        private string _SECOND_UNIT_NAME;
        public string SECOND_UNIT_NAME
        {
            get { if (_SECOND_UNIT_NAME == null) { _SECOND_UNIT_NAME = ""; } return _SECOND_UNIT_NAME; }
            set { _SECOND_UNIT_NAME = value; }
        }

        private int _UOMREF;
        public int UOMREF
        {
            get { return _UOMREF; }
            set { _UOMREF = value; }
        }

        private int _USREF;
        public int USREF
        {
            get { return _USREF; }
            set { _USREF = value; }
        }

        /// <summary>
        /// Stored as given; no relation between UINFO1, UINFO2, the second pair and the amounts is
        /// enforced by this class.
        /// </summary>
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

        private double _SECOND_UINFO1;
        public double SECOND_UINFO1
        {
            get { return _SECOND_UINFO1; }
            set { _SECOND_UINFO1 = value; }
        }

        private double _SECOND_UINFO2;
        public double SECOND_UINFO2
        {
            get { return _SECOND_UINFO2; }
            set { _SECOND_UINFO2 = value; }
        }

        /// <summary>
        /// The six rates and six totals are stored independently. Assigning a rate does not change
        /// its matching total, DISC_TOTAL or any net figure.
        /// </summary>
        private double _DISC1_RATE;
        public double DISC1_RATE
        {
            get { return _DISC1_RATE; }
            set { _DISC1_RATE = value; }
        }

        private double _DISC2_RATE;
        public double DISC2_RATE
        {
            get { return _DISC2_RATE; }
            set { _DISC2_RATE = value; }
        }

        private double _DISC3_RATE;
        public double DISC3_RATE
        {
            get { return _DISC3_RATE; }
            set { _DISC3_RATE = value; }
        }

        private double _DISC4_RATE;
        public double DISC4_RATE
        {
            get { return _DISC4_RATE; }
            set { _DISC4_RATE = value; }
        }

        private double _DISC5_RATE;
        public double DISC5_RATE
        {
            get { return _DISC5_RATE; }
            set { _DISC5_RATE = value; }
        }

        private double _DISC6_RATE;
        public double DISC6_RATE
        {
            get { return _DISC6_RATE; }
            set { _DISC6_RATE = value; }
        }

        private double _DISC1_TOTAL;
        public double DISC1_TOTAL
        {
            get { return _DISC1_TOTAL; }
            set { _DISC1_TOTAL = value; }
        }

        private double _DISC2_TOTAL;
        public double DISC2_TOTAL
        {
            get { return _DISC2_TOTAL; }
            set { _DISC2_TOTAL = value; }
        }

        private double _DISC3_TOTAL;
        public double DISC3_TOTAL
        {
            get { return _DISC3_TOTAL; }
            set { _DISC3_TOTAL = value; }
        }

        private double _DISC4_TOTAL;
        public double DISC4_TOTAL
        {
            get { return _DISC4_TOTAL; }
            set { _DISC4_TOTAL = value; }
        }

        private double _DISC5_TOTAL;
        public double DISC5_TOTAL
        {
            get { return _DISC5_TOTAL; }
            set { _DISC5_TOTAL = value; }
        }

        private double _DISC6_TOTAL;
        public double DISC6_TOTAL
        {
            get { return _DISC6_TOTAL; }
            set { _DISC6_TOTAL = value; }
        }

        /// <summary>
        /// Not computed from ITEM_DISC_TOTAL, GEN_DISC_TOTAL or the six per-slot totals; it holds
        /// whatever value was last assigned.
        /// </summary>
        private double _DISC_TOTAL;
        public double DISC_TOTAL
        {
            get { return _DISC_TOTAL; }
            set { _DISC_TOTAL = value; }
        }

        private double _ITEM_DISC_TOTAL;
        public double ITEM_DISC_TOTAL
        {
            get { return _ITEM_DISC_TOTAL; }
            set { _ITEM_DISC_TOTAL = value; }
        }

        private double _GEN_DISC_TOTAL;
        public double GEN_DISC_TOTAL
        {
            get { return _GEN_DISC_TOTAL; }
            set { _GEN_DISC_TOTAL = value; }
        }

        /// <summary>
        /// VAT, VATAMNT and VATMATRAH are separate doubles; none is derived from another or from
        /// the line totals.
        /// </summary>
        private double _VAT;
        public double VAT
        {
            get { return _VAT; }
            set { _VAT = value; }
        }

        private double _VATAMNT;
        public double VATAMNT
        {
            get { return _VATAMNT; }
            set { _VATAMNT = value; }
        }

        private double _VATMATRAH;
        public double VATMATRAH
        {
            get { return _VATMATRAH; }
            set { _VATMATRAH = value; }
        }

        /// <summary>
        /// NET_PRICE, NET_TOTAL and LINE_TOTAL are plain stored values, so changing PRICE or a
        /// discount leaves them stale until a caller sets them again.
        /// </summary>
        private double _NET_PRICE;
        public double NET_PRICE
        {
            get { return _NET_PRICE; }
            set { _NET_PRICE = value; }
        }

        private double _NET_TOTAL;
        public double NET_TOTAL
        {
            get { return _NET_TOTAL; }
            set { _NET_TOTAL = value; }
        }

        private double _LINE_TOTAL;
        public double LINE_TOTAL
        {
            get { return _LINE_TOTAL; }
            set { _LINE_TOTAL = value; }
        }

        private string _DELIVERY_DATE;
        public string DELIVERY_DATE
        {
            // Has no null guard and no format check. Any string, including null, is returned
            // exactly as set, so the constructor's date layout holds only until the first
            // assignment.
            get { return _DELIVERY_DATE; }
            set { _DELIVERY_DATE = value; }
        }

        private string _DELIVERY_CODE;
        public string DELIVERY_CODE
        {
            get { if (_DELIVERY_CODE == null) { _DELIVERY_CODE = ""; } return _DELIVERY_CODE; }
            set { _DELIVERY_CODE = value; }
        }

        private string _SERIAL_NUMBERS;
        public string SERIAL_NUMBERS
        {
            // Has no null guard; the constructor's "" keeps a fresh instance from returning null,
            // but an explicit null assignment passes straight through.
            get { return _SERIAL_NUMBERS; }
            set { _SERIAL_NUMBERS = value; }
        }

        private double _ITEM_SIZE;
        public double ITEM_SIZE
        {
            get { return _ITEM_SIZE; }
            set { _ITEM_SIZE = value; }
        }

        private double _ITEM_WEIGHT;
        public double ITEM_WEIGHT
        {
            get { return _ITEM_WEIGHT; }
            set { _ITEM_WEIGHT = value; }
        }

        private double _ITEM_GROSS_SIZE;
        public double ITEM_GROSS_SIZE
        {
            get { return _ITEM_GROSS_SIZE; }
            set { _ITEM_GROSS_SIZE = value; }
        }

        private double _ITEM_GROSS_WEIGHT;
        public double ITEM_GROSS_WEIGHT
        {
            get { return _ITEM_GROSS_WEIGHT; }
            set { _ITEM_GROSS_WEIGHT = value; }
        }

        /// <summary>
        /// TRCURR and PRCURR are plain ints with no link to PRCURRCODE; changing one does not
        /// update the others.
        /// </summary>
        private int _TRCURR;
        public int TRCURR
        {
            get { return _TRCURR; }
            set { _TRCURR = value; }
        }

        private double _TRRATE;
        public double TRRATE
        {
            get { return _TRRATE; }
            set { _TRRATE = value; }
        }

        /// <summary>
        /// Not assigned by the constructor, so it starts at 0 even though its neighbours TRRATE,
        /// PRRATE and PRPRICE are set explicitly to the same value.
        /// </summary>
        private int _PRCURR;
        public int PRCURR
        {
            get { return _PRCURR; }
            set { _PRCURR = value; }
        }

        private double _PRRATE;
        public double PRRATE
        {
            get { return _PRRATE; }
            set { _PRRATE = value; }
        }

        private double _PRPRICE;
        public double PRPRICE
        {
            get { return _PRPRICE; }
            set { _PRPRICE = value; }
        }

        private string _PRCURRCODE;
        public string PRCURRCODE
        {
            // Returns exactly what was stored, including null, unlike most string properties here.
            get { return _PRCURRCODE; }
            set { _PRCURRCODE = value; }
        }

        /// <summary>
        /// This and the next two amounts are not initialised by the constructor and are not linked;
        /// REMAINED_AMOUNT is not derived as a difference of the other two.
        /// </summary>
        private double _AMOUNT_TOBE_DELIVERED;
        public double AMOUNT_TOBE_DELIVERED
        {
            get { return _AMOUNT_TOBE_DELIVERED; }
            set { _AMOUNT_TOBE_DELIVERED = value; }
        }

        private double _SHIPPED_AMOUNT;
        public double SHIPPED_AMOUNT
        {
            get { return _SHIPPED_AMOUNT; }
            set { _SHIPPED_AMOUNT = value; }
        }

        private double _REMAINED_AMOUNT;
        public double REMAINED_AMOUNT
        {
            get { return _REMAINED_AMOUNT; }
            set { _REMAINED_AMOUNT = value; }
        }

        private string _SHELFCODE;
        public string SHELFCODE
        {
            // Has no null guard, so null can be read back after an explicit null assignment even
            // though construction sets "".
            get { return _SHELFCODE; }
            set { _SHELFCODE = value; }
        }

        private int _SALESMAN_REF;
        public int SALESMAN_REF
        {
            get { return _SALESMAN_REF; }
            set { _SALESMAN_REF = value; }
        }

        private int _VAT_INC;
        /// <summary>
        /// An int rather than a bool; the class accepts any integer and gives no meaning to
        /// particular values.
        /// </summary>
        public int VAT_INC
        {
            get { return _VAT_INC; }
            set { _VAT_INC = value; }
        }

        private string _SPECODE1;
        public string SPECODE1
        {
            get { if (_SPECODE1 == null) { _SPECODE1 = ""; } return _SPECODE1; }
            set { _SPECODE1 = value; }
        }

        private string _SPECODE2;
        public string SPECODE2
        {
            get { if (_SPECODE2 == null) { _SPECODE2 = ""; } return _SPECODE2; }
            set { _SPECODE2 = value; }
        }

        private bool _DONT_RESERVE;
        public bool DONT_RESERVE
        {
            get { return _DONT_RESERVE; }
            set { _DONT_RESERVE = value; }
        }

        /// <summary>
        /// Kept separate from PRICE and PRPRICE; setting one does not change the others.
        /// </summary>
        private double _SALES_PRICE;
        public double SALES_PRICE
        {
            get { return _SALES_PRICE; }
            set { _SALES_PRICE = value; }
        }

        private int _PROM_LINE_NUMBER;
        public int PROM_LINE_NUMBER
        {
            get { return _PROM_LINE_NUMBER; }
            set { _PROM_LINE_NUMBER = value; }
        }

        private string _DetailForScreen;
        public string DetailForScreen
        {
            get { if (_DetailForScreen == null) { _DetailForScreen = ""; } return _DetailForScreen; }
            set { _DetailForScreen = value; }
        }

        private int _GLOBTRANS;
        public int GLOBTRANS
        {
            get { return _GLOBTRANS; }
            set { _GLOBTRANS = value; }
        }

        /// <summary>
        /// Shares its name with eGeneralDiscount.DISCPER, but nothing in this class reads from or
        /// writes to that type.
        /// </summary>
        private double _DISCPER;
        public double DISCPER
        {
            get { return _DISCPER; }
            set { _DISCPER = value; }
        }

        private int _LOGICALREF;
        /// <summary>
        /// This and the reference ints that follow start at 0 and are stored without validation;
        /// nothing here checks that one differs from or matches another.
        /// </summary>
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }

        private int _PARENTLNREF;
        public int PARENTLNREF
        {
            get { return _PARENTLNREF; }
            set { _PARENTLNREF = value; }
        }

        private int _SHIPPED_LOGICALREF;
        public int SHIPPED_LOGICALREF
        {
            get { return _SHIPPED_LOGICALREF; }
            set { _SHIPPED_LOGICALREF = value; }
        }

        private int _SHIPPED_FICHEREF;
        public int SHIPPED_FICHEREF
        {
            get { return _SHIPPED_FICHEREF; }
            set { _SHIPPED_FICHEREF = value; }
        }

        private int _SOURCE_FICHEREF;
        /// <summary>
        /// Stored independently of FICHE_ID and SHIPPED_FICHEREF; assigning one leaves the other
        /// two as they were.
        /// </summary>
        public int SOURCE_FICHEREF
        {
            get { return _SOURCE_FICHEREF; }
            set { _SOURCE_FICHEREF = value; }
        }
    }
}

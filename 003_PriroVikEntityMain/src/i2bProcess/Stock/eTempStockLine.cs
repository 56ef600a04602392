/*
 * Holds one stock line as a flat set of properties: codes and references, source and destination,
 * amounts and prices, unit factors, item size and weight, and status flags. None of the values are
 * calculated here; each setter stores what it is given. Most string getters turn a null field into
 * "" and keep it, so reading those properties never returns null. The constructor gives explicit
 * defaults to most fields. A few fields are left at the CLR defaults, and their getters either
 * guard against null or return 0.
 */
using PriroVik.EntityMain;
namespace PriroVik.EntityMain.i2bProcess.Stock
{
    /// <summary>
    /// One row of the StockLine list in STOCKFICHE, matched to serial numbers by whatever code
    /// fills it.
    /// </summary>
    public class eTempStockLine
    {
        
        /// <summary>
        /// Sets strings to "", numbers to 0 and flags to false, with SECOND_UINFO1 and
        /// SECOND_UINFO2 as the exceptions. SLREF, ONHAND and the CARD_* fields are not assigned
        /// here, so they start at 0 or null. SOURCE_NAME, AMOUNT, PRICE and TOTAL are assigned
        /// twice with the same value, so the later assignment changes nothing.
        /// </summary>
        public eTempStockLine()
        {
            FICHE_ID = 0;
            IO_CODE = 0;
            SOURCE_ = 0;
            SOURCE_NAME = "";
            TRACKTYPE = 0;
            VARIANTREF = 0;
            VARIANTCODE = "";
            STOCKREF = 0;
            STOCK_CODE = "";
            STOCK_NAME = "";
            UNIT_NAME = "";
            SECOND_UNIT_NAME = "";
            BARCODE = "";
            AMOUNT = 0;
            SECOND_AMOUNT = 0;
            PRICE = 0;
            TOTAL = 0;
            LINE_NUMBER = 0;
            DetailForScreen = "";
            CARDTYPE = 0;
            LINETYPE = 0;
            SOURCEINDEX = 0;
            SOURCECOSTGRP = 0;
            SOURCE_NAME = "";
            DESTINDEX = 0;
            DESTCOSTGRP = 0;
            DEST_NAME = "";
            AMOUNT = 0;
            PRICE = 0;
            TOTAL = 0;
            LINEEXP = "";
            UOMREF = 0;
            USREF = 0;
            UINFO1 = 0;
            UINFO2 = 0;
            // These two are the only numeric defaults that are not zero: a new line has
            // SECOND_UINFO1 = SECOND_UINFO2 = 1, while UINFO1 and UINFO2 start at 0.
            SECOND_UINFO1 = 1;
            SECOND_UINFO2 = 1;
            VATMATRAH = 0;
            LINE_NET = 0;
            // SERIAL_NUMBERS has no null guard in its getter, so this assignment is what makes a
            // new line return "" rather than null.
            SERIAL_NUMBERS = "";
            ITEM_SIZE = 0;
            ITEM_WEIGHT = 0;
            ITEM_GROSS_SIZE = 0;
            ITEM_GROSS_WEIGHT = 0;
            COUNT_DIFFERENT = 0;
            // All four status flags start false; nothing in this class sets them later.
            HASERROR = false;
            ITEM_FOUNDED_IN_ERP = false;
            ITEM_FOUNDED_IN_COUNTFICHE = false;
            ITEM_IN_OTHERWAREHOUSE = false;
            }

        #region FIELDS

        /// <summary>
        /// Backing fields for the properties below. The string fields can hold null, because each
        /// getter handles null itself.
        /// </summary>
        private int _FICHE_ID;
        private int _IO_CODE;
        private int _SOURCE_;
        private int _LINE_NUMBER;
        private int _TRACKTYPE;
        private int _VARIANTREF;
        private string _VARIANTCODE;
        private int _STOCKREF;
        private string _STOCK_CODE;
        private string _STOCK_NAME;
        private string _BARCODE;
        private int _CARDTYPE;
        private int _LINETYPE;
        private int _SOURCEINDEX;
        private string _SOURCE_NAME;
        private int _SOURCECOSTGRP;
        private int _DESTINDEX;
        private string _DEST_NAME;
        private int _DESTCOSTGRP;
        private double _AMOUNT;
        private double _SECOND_AMOUNT;
        private double _PRICE;
        private double _TOTAL;
        private string _LINEEXP;
        private string _UNIT_NAME;
        private string _SECOND_UNIT_NAME;
        private int _UOMREF;
        private int _USREF;
        private double _UINFO1;
        private double _UINFO2;
        private double _SECOND_UINFO1;
        private double _SECOND_UINFO2;
        private double _VATMATRAH;
        private double _LINE_NET;
        private string _SERIAL_NUMBERS;
        /// <summary>
        /// _SLREF is not assigned in the constructor, so it stays 0 until a caller sets it.
        /// </summary>
        private int _SLREF;
        private double _ITEM_SIZE;
        private double _ITEM_WEIGHT;
        private double _ITEM_GROSS_SIZE;
        private double _ITEM_GROSS_WEIGHT;
        private string _DetailForScreen;
        private double _COUNT_DIFFERENT;
        /// <summary>
        /// _ONHAND is likewise left at 0 by the constructor.
        /// </summary>
        private double _ONHAND;
        private bool _HASERROR;
        private bool _ITEM_FOUNDED_IN_ERP;
        private bool _ITEM_FOUNDED_IN_COUNTFICHE;
        private bool _ITEM_IN_OTHERWAREHOUSE;
        /// <summary>
        /// The CARD_* fields stay null after construction; their getters replace null with "" on
        /// first read.
        /// </summary>
        private string _CARD_SPECODE;
        private string _CARD_SPECODE2;
        private string _CARD_SPECODE3;
        private string _CARD_SPECODE4;
        private string _CARD_SPECODE5;
        private string _CARD_GROUPCODE;
        #endregion FILEDS END

        /// <summary>
        /// The int properties are plain get/set pairs with no validation, so negative or zero
        /// references are stored as given.
        /// </summary>
        public int FICHE_ID
        {
            get { return _FICHE_ID; }
            set { _FICHE_ID = value; }
        }

         public int IO_CODE
        {
            get { return _IO_CODE; }
            set { _IO_CODE = value; }
        }

        public int SOURCE_
        {
            get { return _SOURCE_; }
            set { _SOURCE_ = value; }
        }

        public int LINE_NUMBER
        {
            get { return _LINE_NUMBER; }
            set { _LINE_NUMBER = value; }
        }

        public int TRACKTYPE
        {
            get { return _TRACKTYPE; }
            set { _TRACKTYPE = value; }
        }

        public int VARIANTREF
        {
            get { return _VARIANTREF; }
            set { _VARIANTREF = value; }
        }

        /// <summary>
        /// Lazy null guard: if the field is null, the getter writes "" into it before returning.
        /// For example, after VARIANTCODE = null, reading it returns "" and the field now holds "".
        /// Later reads then skip the check.
        /// </summary>
        public string VARIANTCODE
        {
            get
            {
                if (_VARIANTCODE == null)
                {
                    _VARIANTCODE = "";
                }
                return _VARIANTCODE;
            }
            set { _VARIANTCODE = value; }
        }

        public int STOCKREF
        {
            get { return _STOCKREF; }
            set { _STOCKREF = value; }
        }

        /// <summary>
        /// STOCK_CODE uses the same null-to-empty pattern as VARIANTCODE, so code that compares or
        /// concatenates it needs no null check.
        /// </summary>
        public string STOCK_CODE
        {
            get
            {
                if (_STOCK_CODE == null)
                {
                    _STOCK_CODE = "";
                }
                return _STOCK_CODE;
            }
            set { _STOCK_CODE = value; }
        }

        public string STOCK_NAME
        {
            get
            {
                if (_STOCK_NAME == null)
                {
                    _STOCK_NAME = "";
                }
                return _STOCK_NAME;
            }
            set { _STOCK_NAME = value; }
        }

        public string BARCODE
        {
            get
            {
                if (_BARCODE == null)
                {
                    _BARCODE = "";
                }
                return _BARCODE;
            }
            set { _BARCODE = value; }
        }

        public int CARDTYPE
        {
            get { return _CARDTYPE; }
            set { _CARDTYPE = value; }
        }

        public int LINETYPE
        {
            get { return _LINETYPE; }
            set { _LINETYPE = value; }
        }

        public int SOURCEINDEX
        {
            get { return _SOURCEINDEX; }
            set { _SOURCEINDEX = value; }
        }

        public string SOURCE_NAME
        {
            get
            {
                if (_SOURCE_NAME == null)
                {
                    _SOURCE_NAME = "";
                }
                return _SOURCE_NAME;
            }
            set { _SOURCE_NAME = value; }
        }

        public int SOURCECOSTGRP
        {
            get { return _SOURCECOSTGRP; }
            set { _SOURCECOSTGRP = value; }
        }

        public int DESTINDEX
        {
            get { return _DESTINDEX; }
            set { _DESTINDEX = value; }
        }

        public string DEST_NAME
        {
            get
            {
                if (_DEST_NAME == null)
                {
                    _DEST_NAME = "";
                }
                return _DEST_NAME;
            }
            set { _DEST_NAME = value; }
        }

        public int DESTCOSTGRP
        {
            get { return _DESTCOSTGRP; }
            set { _DESTCOSTGRP = value; }
        }

        /// <summary>
        /// AMOUNT, PRICE and TOTAL are stored separately. TOTAL is not recomputed when AMOUNT or
        /// PRICE change (for example 3 × 2.5 does not become 7.5 here), so the code that fills the
        /// line must keep them consistent.
        /// </summary>
        public double AMOUNT
        {
            get { return _AMOUNT; }
            set { _AMOUNT = value; }
        }

        /// <summary>
        /// SECOND_AMOUNT is independent of AMOUNT; nothing here converts one into the other with
        /// the UINFO factors.
        /// </summary>
        public double SECOND_AMOUNT
        {
            get { return _SECOND_AMOUNT; }
            set { _SECOND_AMOUNT = value; }
        }

        public double PRICE
        {
            get { return _PRICE; }
            set { _PRICE = value; }
        }

        public double TOTAL
        {
            get { return _TOTAL; }
            set { _TOTAL = value; }
        }

        /// <summary>
        /// Unlike the other string getters, this one returns "" without storing it, so the field
        /// stays null until a non-null value is set.
        /// </summary>
        public string LINEEXP
        {
            get
            {
                if (_LINEEXP != null)
                {
                    return _LINEEXP;
                }
                else
                {
                    return "";
                }
            }
            set { _LINEEXP = value; }
        }

        /// <summary>
        /// UNIT_NAME and SECOND_UNIT_NAME follow the store-on-read null guard, so a line with no
        /// second unit reads "" rather than null.
        /// </summary>
        public string UNIT_NAME
        {
            get
            {
                if (_UNIT_NAME == null)
                {
                    _UNIT_NAME = "";
                }
                return _UNIT_NAME;
            }
            set { _UNIT_NAME = value; }
        }

        public string SECOND_UNIT_NAME
        {
            get
            {
                if (_SECOND_UNIT_NAME == null)
                {
                    _SECOND_UNIT_NAME = "";
                }
                return _SECOND_UNIT_NAME;
            }
            set { _SECOND_UNIT_NAME = value; }
        }

        public int UOMREF
        {
            get { return _UOMREF; }
            set { _UOMREF = value; }
        }

        public int USREF
        {
            get { return _USREF; }
            set { _USREF = value; }
        }

        /// <summary>
        /// UINFO1 and UINFO2 are plain doubles with a default of 0, and no division is done with
        /// them in this class.
        /// </summary>
        public double UINFO1
        {
            get { return _UINFO1; }
            set { _UINFO1 = value; }
        }

        public double UINFO2
        {
            get { return _UINFO2; }
            set { _UINFO2 = value; }
        }

        public double SECOND_UINFO1
        {
            get { return _SECOND_UINFO1; }
            set { _SECOND_UINFO1 = value; }
        }

        public double SECOND_UINFO2
        {
            get { return _SECOND_UINFO2; }
            set { _SECOND_UINFO2 = value; }
        }

        /// <summary>
        /// VATMATRAH and LINE_NET are stored as given; no tax or net calculation takes place here.
        /// </summary>
        public double VATMATRAH
        {
            get { return _VATMATRAH; }
            set { _VATMATRAH = value; }
        }

        public double LINE_NET
        {
            get { return _LINE_NET; }
            set { _LINE_NET = value; }
        }

        /// <summary>
        /// There is no null guard here: if a caller sets SERIAL_NUMBERS to null, the getter returns
        /// null, unlike most other string properties.
        /// </summary>
        public string SERIAL_NUMBERS
        {
            get { return _SERIAL_NUMBERS; }
            set { _SERIAL_NUMBERS = value; }
        }

        /// <summary>
        /// SLREF is 0 on a new line because the constructor does not set it.
        /// </summary>
        public int SLREF
        {
            get { return _SLREF; }
            set { _SLREF = value; }
        }

        /// <summary>
        /// The four size and weight values are independent doubles; gross values are not derived
        /// from net ones here.
        /// </summary>
        public double ITEM_SIZE
        {
            get { return _ITEM_SIZE; }
            set { _ITEM_SIZE = value; }
        }

        public double ITEM_WEIGHT
        {
            get { return _ITEM_WEIGHT; }
            set { _ITEM_WEIGHT = value; }
        }

        public double ITEM_GROSS_SIZE
        {
            get { return _ITEM_GROSS_SIZE; }
            set { _ITEM_GROSS_SIZE = value; }
        }

        public double ITEM_GROSS_WEIGHT
        {
            get { return _ITEM_GROSS_WEIGHT; }
            set { _ITEM_GROSS_WEIGHT = value; }
        }

        /// <summary>
        /// DetailForScreen uses the same store-on-read null guard as the other strings.
        /// </summary>
        public string DetailForScreen
        {
            get
            {
                if (_DetailForScreen == null)
                {
                    _DetailForScreen = "";
                }
                return _DetailForScreen;
            }
            set { _DetailForScreen = value; }
        }

        /// <summary>
        /// COUNT_DIFFERENT is stored as given and is not calculated from AMOUNT or ONHAND in this
        /// class.
        /// </summary>
        public double COUNT_DIFFERENT
        {
            get { return _COUNT_DIFFERENT; }
            set { _COUNT_DIFFERENT = value; }
        }

        /// <summary>
        /// ONHAND is not set by the constructor, so it reads 0 until assigned.
        /// </summary>
        public double ONHAND
        {
            get { return _ONHAND; }
            set { _ONHAND = value; }
        }

        /// <summary>
        /// HASERROR and the three ITEM_* flags are plain booleans; setting one does not change the
        /// others.
        /// </summary>
        public bool HASERROR
        {
            get { return _HASERROR; }
            set { _HASERROR = value; }
        }

        public bool ITEM_FOUNDED_IN_ERP
        {
            get { return _ITEM_FOUNDED_IN_ERP; }
            set { _ITEM_FOUNDED_IN_ERP = value; }
        }

        public bool ITEM_FOUNDED_IN_COUNTFICHE
        {
            get { return _ITEM_FOUNDED_IN_COUNTFICHE; }
            set { _ITEM_FOUNDED_IN_COUNTFICHE = value; }
        }

        public bool ITEM_IN_OTHERWAREHOUSE
        {
            get { return _ITEM_IN_OTHERWAREHOUSE; }
            set { _ITEM_IN_OTHERWAREHOUSE = value; }
        }

        /// <summary>
        /// CARD_SPECODE starts null and becomes "" on its first read, through the same null guard
        /// as VARIANTCODE.
        /// </summary>
        public string CARD_SPECODE
        {
            get
            {
                if (_CARD_SPECODE == null)
                {
                    _CARD_SPECODE = "";
                }
                return _CARD_SPECODE;
            }
            set { _CARD_SPECODE = value; }
        }

        public string CARD_SPECODE2
        {
            get
            {
                if (_CARD_SPECODE2 == null)
                {
                    _CARD_SPECODE2 = "";
                }
                return _CARD_SPECODE2;
            }
            set { _CARD_SPECODE2 = value; }
        }

        public string CARD_SPECODE3
        {
            get
            {
                if (_CARD_SPECODE3 == null)
                {
                    _CARD_SPECODE3 = "";
                }
                return _CARD_SPECODE3;
            }

            set { _CARD_SPECODE3 = value; }
        }

        public string CARD_SPECODE4
        {
            get
            {
                if (_CARD_SPECODE4 == null)
                {
                    _CARD_SPECODE4 = "";
                }
                return _CARD_SPECODE4;
            }
            set { _CARD_SPECODE4 = value; }
        }

        public string CARD_SPECODE5
        {
            get
            {
                if (_CARD_SPECODE5 == null)
                {
                    _CARD_SPECODE5 = "";
                }
                return _CARD_SPECODE5;
            }
            set { _CARD_SPECODE5 = value; }
        }

        /// <summary>
        /// CARD_GROUPCODE follows the same pattern: null after construction and "" once read,
        /// unless a value has been set first.
        /// </summary>
        public string CARD_GROUPCODE
        {
            get
            {
                if (_CARD_GROUPCODE == null)
                {
                    _CARD_GROUPCODE = "";
                }
                return _CARD_GROUPCODE;
            }
            set { _CARD_GROUPCODE = value; }
        }

    }
}

/*
 * Holds the fields used to define a stock card: code, two names, barcode, five special codes, a
 * group code, one VAT value, a unit set reference and single purchase and sales prices. Every
 * string property turns a null field into an empty string on read without rewriting the field. The
 * constructor starts all strings at empty and all numbers at 0, so a fresh object reads as blank.
 * No member depends on another, so the fields can be filled in any order.
 */
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.i2bProcess;

namespace PriroVik.EntityMain.Stock
{
    public class eStockCardDefinition
    {
        /// <summary>
        /// The empty-string starts here are backed by the getters' null guard as well, so a
        /// property later set to null still reads as "".
        /// </summary>
        public eStockCardDefinition()
        {
            this._CODE = "";
            this._NAME = "";
            this._NAME2 = "";
            this._BARCODE = "";
            this._SPECODE = "";
            this._SPECODE2 = "";
            this._SPECODE3 = "";
            this._SPECODE4 = "";
            this._SPECODE5 = "";
            this._STGRPCODE = "";
            this._VAT = 0;
            this._UNITSETREF = 0;
            this._PURCH_PRICE = 0;
            this._SALES_PRICE = 0;
        }

        private string _CODE;
        public string CODE
        {
            get
            {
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

        private string _NAME2;
        public string NAME2
        {
            get
            {
                if (_NAME2 != null)
                    return _NAME2;
                else
                    return "";
            }
            set { _NAME2 = value; }
        }

        private string _BARCODE;
        public string BARCODE
        {
            get
            {
                // Example: def.BARCODE = null leaves the field null, yet def.BARCODE returns "",
                // so a check such as def.BARCODE == null is never true.
                if (_BARCODE != null)
                    return _BARCODE;
                else
                    return "";
            }
            set { _BARCODE = value; }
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

        /// <summary>
        /// One VAT value, unlike the separate pVAT and sVAT on eStockCard; this class does no
        /// mapping between them.
        /// </summary>
        private double _VAT;
        public double VAT
        {
            get { return _VAT; }
            set { _VAT = value; }
        }

        private int _UNITSETREF;
        /// <summary>
        /// No lookup happens here; the int is stored and returned exactly as given.
        /// </summary>
        public int UNITSETREF
        {
            get { return _UNITSETREF; }
            set { _UNITSETREF = value; }
        }

        /// <summary>
        /// PURCH_PRICE and SALES_PRICE are plain doubles with no currency, rounding or sign check,
        /// and a 0 from the constructor looks the same as a real price of 0.
        /// </summary>
        private double _PURCH_PRICE;
        public double PURCH_PRICE
        {
            get { return _PURCH_PRICE; }
            set { _PURCH_PRICE = value; }
        }

        private double _SALES_PRICE;
        public double SALES_PRICE
        {
            get { return _SALES_PRICE; }
            set { _SALES_PRICE = value; }
        }

    }
}

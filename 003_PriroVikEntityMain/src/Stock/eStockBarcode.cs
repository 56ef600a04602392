/*
 * Holds one barcode record linking a barcode string to an item reference, a unit line reference, a
 * variant reference and the LINENR, TYP and DECIML values; the constructor sets all seven members,
 * the barcode to an empty string and the rest to 0.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockBarcode
    {
        public eStockBarcode()
        {
            this.BARCODE = "";
            this.ITEMREF = 0;
            this.UNITLINEREF = 0;
            this.LINENR = 0;
            this.TYP = 0;
            this.DECIML = 0;
            this.VARIANTREF = 0;
        }

        /// <summary>
        /// The barcode text is stored exactly as assigned, with no trimming, length or character
        /// check, and a null assignment is kept as null.
        /// </summary>
        private string _BARCODE;
        public string BARCODE
        {
            get { return _BARCODE; }
            set { _BARCODE = value; }
        }

        private int _ITEMREF;
        public int ITEMREF
        {
            get { return _ITEMREF; }
            set { _ITEMREF = value; }
        }

        private int _UNITLINEREF;
        public int UNITLINEREF
        {
            get { return _UNITLINEREF; }
            set { _UNITLINEREF = value; }
        }

        private int _LINENR;
        public int LINENR
        {
            get { return _LINENR; }
            set { _LINENR = value; }
        }

        private int _TYP;
        public int TYP
        {
            get { return _TYP; }
            set { _TYP = value; }
        }

        private int _DECIML;
        public int DECIML
        {
            get { return _DECIML; }
            set { _DECIML = value; }
        }

        private int _VARIANTREF;
        public int VARIANTREF
        {
            get { return _VARIANTREF; }
            set { _VARIANTREF = value; }
        }


    }
}

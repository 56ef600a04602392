/*
 * Holds one stock unit row as plain data: the UOMREF, USREF and ITEMREF references, the doubles
 * UINFO1 and UINFO2, a NAME, a LINENR, a BARCODE, and VOLUME and WEIGHT with their GROSS_
 * counterparts.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockUnit
    {
        private int _UOMREF;
        private int _USREF;
        /// <summary>
        /// UINFO1 and UINFO2 are doubles with no check, so zero, negative or fractional values are
        /// all accepted as given.
        /// </summary>
        private double _UINFO1;
        private double _UINFO2;
        private string _NAME;
        private int _ITEMREF;
        private int _LINENR;
        private string _BARCODE;

        private double _VOLUME;

        private double _WEIGHT;

        /// <summary>
        /// Gross and net figures are separate fields. Nothing here computes or checks one against
        /// the other, so GROSS_WEIGHT can be set below WEIGHT.
        /// </summary>
        private double _GROSS_VOLUME;

        private double _GROSS_WEIGHT;

        /// <summary>
        /// Every number starts at zero except LINENR, so a fresh unit carries LINENR 1 without any
        /// assignment.
        /// </summary>
        public eStockUnit()
        {
            this.NAME = "";
            this.UINFO1 = 0;
            this.UINFO2 = 0;
            this.UOMREF = 0;
            this.USREF = 0;
            this.ITEMREF = 0;
            this.LINENR = 1;
            this.BARCODE = "";

            this.VOLUME = 0.0;
            this.WEIGHT = 0.0;
            this.GROSS_VOLUME = 0.0;
            this.GROSS_WEIGHT = 0.0;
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
        public string NAME
        {
            get { return _NAME; }
            set { _NAME = value; }
        }
        public int ITEMREF
        {
            get { return _ITEMREF; }
            set { _ITEMREF = value; }
        }
        public int LINENR
        {
            get { return _LINENR; }
            set { _LINENR = value; }
        }

        public string BARCODE
        {
            get { return _BARCODE; }
            set { _BARCODE = value; }
        }

        public double VOLUME
        {
            get { return _VOLUME; }
            set { _VOLUME = value; }
        }

        public double WEIGHT
        {
            get { return _WEIGHT; }
            set { _WEIGHT = value; }
        }

        public double GROSS_VOLUME
        {
            get { return _GROSS_VOLUME; }
            set { _GROSS_VOLUME = value; }
        }

        public double GROSS_WEIGHT
        {
            get { return _GROSS_WEIGHT; }
            set { _GROSS_WEIGHT = value; }
        }
    }
}

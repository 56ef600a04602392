/*
 * Describes one line of a package card as seven plain get/set properties, all of which the
 * constructor sets to 0, so a fresh instance is all zeros until a caller fills it in.
 */
namespace PriroVik.EntityMain.Stock
{
    public class ePackageCard
    {
        public ePackageCard()
        {
            this.STCREF = 0;
            this.AMNT = 0;
            this.PRICE = 0;
            this.PERC = 0;
            this.MAINCREF = 0;
            this.LINENO_ = 0;
            this.CARDTYPE = 0;
        }

        private int _STCREF;
        public int STCREF
        {
            get { return _STCREF; }
            set { _STCREF = value; }
        }

        private double _AMNT;
        public double AMNT
        {
            get { return _AMNT; }
            set { _AMNT = value; }
        }

        private double _PRICE;
        public double PRICE
        {
            get { return _PRICE; }
            set { _PRICE = value; }
        }

        /// <summary>
        /// PERC, like AMNT and PRICE, is a bare double with no range check, and nothing here
        /// computes any of the three from the others.
        /// </summary>
        private double _PERC;
        public double PERC
        {
            get { return _PERC; }
            set { _PERC = value; }
        }

        private int _MAINCREF;
        public int MAINCREF
        {
            get { return _MAINCREF; }
            set { _MAINCREF = value; }
        }

        private int _LINENO_;
        public int LINENO_
        {
            get { return _LINENO_; }
            set { _LINENO_ = value; }
        }

        private int _CARDTYPE;
        public int CARDTYPE
        {
            get { return _CARDTYPE; }
            set { _CARDTYPE = value; }
        }

    }
}

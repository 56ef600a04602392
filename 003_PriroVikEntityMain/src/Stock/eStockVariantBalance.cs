/*
 * Holds a STOCKREF, VARIANTREF and WAREHOUESE_NR with BALANCE and RESERVED amounts, all starting
 * at zero.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockVariantBalance
    {
        private int _STOCKREF;

        private int _VARIANTREF;

        /// <summary>
        /// WAREHOUESE_NR starts at 0 like the references, and nothing here treats 0 specially.
        /// </summary>
        private int _WAREHOUESE_NR;

        /// <summary>
        /// BALANCE and RESERVED are kept apart. Unlike eStockVariant, this type has no available
        /// figure and computes nothing from the two.
        /// </summary>
        private double _BALANCE;

        private double _RESERVED;

        public eStockVariantBalance()
        {
            this.STOCKREF = 0;
            this.VARIANTREF = 0;
            this.WAREHOUESE_NR = 0;
            this.BALANCE = 0.0;
            this.RESERVED = 0.0;
        }
        public int STOCKREF
        {
            get { return _STOCKREF; }
            set { _STOCKREF = value; }
        }
        public int VARIANTREF
        {
            get { return _VARIANTREF; }
            set { _VARIANTREF = value; }
        }
        public int WAREHOUESE_NR
        {
            get { return _WAREHOUESE_NR; }
            set { _WAREHOUESE_NR = value; }
        }
        public double BALANCE
        {
            get { return _BALANCE; }
            set { _BALANCE = value; }
        }
        public double RESERVED
        {
            get { return _RESERVED; }
            set { _RESERVED = value; }
        }
    }
}

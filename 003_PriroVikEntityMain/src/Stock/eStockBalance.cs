/*
 * Holds one item's balance in one warehouse: the item reference, the warehouse number and name,
 * the balance, a reserved quantity and a TRACKTYPE value, each as a plain pass-through property.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockBalance
    {
        public eStockBalance()
        {
            this.STOCKREF = 0;
            this.WAREHOUESE_NR = 0;
            this.BALANCE = 0;
            this.RESERVED = 0;
            this.WAREHOUSE_NAME = "";
        }

        private int _STOCKREF;
        public int STOCKREF
        {
            get { return _STOCKREF; }
            set { _STOCKREF = value; }
        }

        private int _WAREHOUESE_NR;
        public int WAREHOUESE_NR
        {
            get { return _WAREHOUESE_NR; }
            set { _WAREHOUESE_NR = value; }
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

        /// <summary>
        /// TRACKTYPE is not set in the constructor, so it keeps the int default of 0; BALANCE and
        /// RESERVED are stored independently, and nothing here subtracts one from the other.
        /// </summary>
        private int _TRACKTYPE;
        public int TRACKTYPE
        {
            get { return _TRACKTYPE; }
            set { _TRACKTYPE = value; }
        }

        private string _WAREHOUSE_NAME;
        public string WAREHOUSE_NAME
        {
            get { return _WAREHOUSE_NAME; }
            set { _WAREHOUSE_NAME = value; }
        }

    }
}

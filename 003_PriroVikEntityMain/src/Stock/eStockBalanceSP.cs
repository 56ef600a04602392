/*
 * Groups the inputs for a stock balance lookup: a company, a stock reference, a warehouse number
 * and a negative-balance control type, all passed straight through plain properties, with Company
 * null and the numbers 0 after construction.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Stock
{
    public class eStockBalanceSP
    {
        public eStockBalanceSP()
        {
            this.Company = null;
            this.StockRef = 0;
            this.WarehouseNumber = 0;
            this.NegativeBalanceControlType = 0;
        }


        private eCompanyInfo _Company;
        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private int _StockRef;
        public int StockRef
        {
            get { return _StockRef; }
            set { _StockRef = value; }
        }

        private int _WarehouseNumber;
        public int WarehouseNumber
        {
            get { return _WarehouseNumber; }
            set { _WarehouseNumber = value; }
        }

        /// <summary>
        /// An int with no named values here; 0 is the constructor default, and any other number is
        /// stored without checking.
        /// </summary>
        private int _NegativeBalanceControlType;
        public int NegativeBalanceControlType
        {
            get { return _NegativeBalanceControlType; }
            set { _NegativeBalanceControlType = value; }
        }


    }
}

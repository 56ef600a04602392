/*
 * Bundles a company with StockRef, VariantRef, WarehouseNumber and NegativeBalanceControlType into
 * one object filled by assignment.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.Stock
{
    public class eStockVariantSP
    {
        private eCompanyInfo _Company;

        private int _StockRef;

        private int _VariantRef;

        private int _WarehouseNumber;

        private int _NegativeBalanceControlType;

        /// <summary>
        /// Company starts null and the four integers start at 0. Nothing here checks ranges, so
        /// negative or unknown values are stored as given.
        /// </summary>
        public eStockVariantSP()
        {
            this.Company = null;
            this.StockRef = 0;
            this.VariantRef = 0;
            this.WarehouseNumber = 0;
            this.NegativeBalanceControlType = 0;
        }

        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        public int StockRef
        {
            get { return _StockRef; }
            set { _StockRef = value; }
        }

        public int VariantRef
        {
            get { return _VariantRef; }
            set { _VariantRef = value; }
        }

        public int WarehouseNumber
        {
            get { return _WarehouseNumber; }
            set { _WarehouseNumber = value; }
        }

        /// <summary>
        /// NegativeBalanceControlType is a plain int, not an enum, so this type does not list its
        /// allowed values.
        /// </summary>
        public int NegativeBalanceControlType
        {
            get { return _NegativeBalanceControlType; }
            set { _NegativeBalanceControlType = value; }
        }
    }
}

/*
 * Bundles a stock transfer document for processing. It holds the company, the stock fiche header,
 * its stock lines, the serial numbers and the user. The constructor sets every member to null, so
 * callers must assign the lists before they use them.
 */
using System.Collections.Generic;

namespace PriroVik.Model.lorlarixProcess.Stock
{
    public class STOCKFICHE
    {
        private PriroVik.EntityMain.Common.Company.eCompanyInfo _Company;
        private eTempStockFiche _StockFiche;
        private List<eTempStockLine> _StockLine;
        private List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber> _SerialNumbers;

        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }
        public eTempStockFiche StockFiche
        {
            get { return _StockFiche; }
            set { _StockFiche = value; }
        }
        public List<eTempStockLine> StockLine
        {
            get { return _StockLine; }
            set { _StockLine = value; }
        }
        public List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber> SerialNumbers
        {
            get { return _SerialNumbers; }
            set { _SerialNumbers = value; }
        }
        public PriroVik.EntityMain.User.eUser User { get; set; }

        /// <summary>
        /// All five members start null, including both lists, so StockLine.Add would throw until a
        /// list is assigned.
        /// </summary>
        public STOCKFICHE()
        {
            this.Company = null;
            this.StockFiche = null;
            this.StockLine = null;
            this.SerialNumbers = null;
            this.User = null;
        }
    }
}

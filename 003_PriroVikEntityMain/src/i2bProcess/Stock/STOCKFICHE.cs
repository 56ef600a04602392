/*
 * Groups the data for one stock fiche: the company, the fiche header, its lines, the serial
 * numbers and the user. The constructor sets every one of these to null, so a caller has to assign
 * both lists before adding items to them.
 */
using System.Collections.Generic;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.i2bProcess.Stock
{
    public class STOCKFICHE
    {
        public STOCKFICHE()
        {
            Company = null;
            StockFiche = null;
            StockLine = null;
            SerialNumbers = null;
            User = null;
        }

        #region Fields
        private eCompanyInfo _Company;
        private eTempStockFiche _StockFiche;
        private List<eTempStockLine> _StockLine;
        private List<eStockSerialNumber> _SerialNumbers;
        /// <summary>
        /// User is an auto-property, unlike the others, and has no backing field of its own.
        /// </summary>
        public eUser User { get; set; }
        #endregion
        #region Peroperties
        public eCompanyInfo Company { get { return _Company; } set { _Company = value; } }
        public eTempStockFiche StockFiche { get { return _StockFiche; } set { _StockFiche = value; } }
        public List<eTempStockLine> StockLine { get { return _StockLine; } set { _StockLine = value; } }
        public List<eStockSerialNumber> SerialNumbers { get { return _SerialNumbers; } set { _SerialNumbers = value; } }
        #endregion
    }

}

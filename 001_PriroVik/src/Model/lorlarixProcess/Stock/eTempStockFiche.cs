/*
 * Adds an auto-increment SQLite key to the base stock fiche header and fills its defaults. The
 * date is today in the database format, and the text and numeric fields start empty or 0. The
 * source and target sides each have their own warehouse code, cost group, number and branch.
 */
using System;

using System.Runtime.CompilerServices;

namespace PriroVik.Model.lorlarixProcess.Stock
{
    public class eTempStockFiche : PriroVik.EntityMain.i2bProcess.Stock.eTempStockFiche
    {
        private int _ID;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public eTempStockFiche()
        {
            this.ID = 0;
            this.GUID = "";
            this.STATUS = 0;
            this.LOGO_REC_REFNO = 0;
            // Day-only date taken at construction, in the helper's database format.
            this.DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.TRCODE = 0;
            // The main and target warehouses each get their own code, cost group and number; all
            // start empty or 0.
            this.MAIN_WAREHOUSE_CODE = "";
            this.MAIN_WAREHOUSE_COST_GROUP = 0;
            this.MAIN_WAREHOUSE_NUMBER = 0;
            this.TARGET_WAREHOUSE_CODE = "";
            this.TARGET_WAREHOUSE_COST_GROUP = 0;
            this.TARGET_WAREHOUSE_NUMBER = 0;
            this.SALESMAN_ID = 0;
            this.SALESMANNAME = "";
            this.CUSTOMERCODE = "";
            this.DOCUMENT_NUMBER = "";
            this.SPECODE1 = "";
            this.EXPL1 = "";
            this.EXPL2 = "";
            // Totals start at 0 and are not computed from lines in this class.
            this.GROSS_TOTAL = 0;
            this.TOTALDISCOUNTED = 0;
            this.NET_TOTAL = 0;
            this.MAIN_BRANCH_NR = 0;
            this.TARGET_BRANCH_NR = 0;
            this.TRANSFER_ERROR = "";
            this.E_WAYBILL = 0;
        }
    }
}

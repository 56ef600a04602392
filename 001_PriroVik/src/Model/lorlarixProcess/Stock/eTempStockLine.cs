/*
 * Adds an auto-increment SQLite key to the base stock line entity and fills defaults of 0 or "".
 * Each line carries both a source and a destination index, cost group and name. Unlike
 * eTempItemLine, quantity and unit values start at 0 here.
 */
using System.Runtime.CompilerServices;

namespace PriroVik.Model.lorlarixProcess.Stock
{
    public class eTempStockLine : PriroVik.EntityMain.i2bProcess.Stock.eTempStockLine
    {
        private int _ID;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public eTempStockLine()
        {
            this.ID = 0;
            this.FICHE_ID = 0;
            this.IO_CODE = 0;
            this.SOURCE_ = 0;
            this.TRACKTYPE = 0;
            this.STOCKREF = 0;
            this.STOCK_CODE = "";
            this.STOCK_NAME = "";
            this.UNIT_NAME = "";
            this.BARCODE = "";
            this.AMOUNT = 0;
            this.PRICE = 0;
            this.TOTAL = 0;
            this.LINE_NUMBER = 0;
            this.DetailForScreen = "";
            this.LINETYPE = 0;
            this.SOURCEINDEX = 0;
            this.SOURCECOSTGRP = 0;
            this.SOURCE_NAME = "";
            // Destination fields mirror the SOURCE* fields above, so each line records both sides
            // of the movement.
            this.DESTINDEX = 0;
            this.DESTCOSTGRP = 0;
            this.DEST_NAME = "";
            // Repeats the earlier zero defaults; AMOUNT, PRICE and TOTAL all finish at 0.
            this.AMOUNT = 0;
            this.PRICE = 0;
            this.TOTAL = 0;
            this.LINEEXP = "";
            this.UOMREF = 0;
            this.USREF = 0;
            // Unit values start at 0 here, so code that divides by them must expect 0 on an
            // unedited line.
            this.UINFO1 = 0;
            this.UINFO2 = 0;
            this.VATMATRAH = 0;
            this.LINE_NET = 0;
            this.VARIANTREF = 0;
            this.VARIANTCODE = "";
        }
    }
}

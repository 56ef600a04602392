/*
 * Adds an auto-increment SQLite key to the base serial-number entity. The constructor gives its
 * fields empty, zero or unselected defaults. Both transaction dates start as today's date in the
 * database format.
 */
using System;

namespace PriroVik.Model.lorlarixProcess.ItemLine
{
    public class eStockSerialNumber : PriroVik.EntityMain.i2bProcess.eStockSerialNumber
    {
        private int _ID;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// ID is not set here and stays at the int default 0. Both dates share the same
        /// construction-time day.
        /// </summary>
        public eStockSerialNumber()
        {
            this.SOURCE_LINEREF = 0;
            this.IS_SELECTED = false;
            this.SLREF = 0;
            this.ITEMREF = 0;
            this.CODE = "";
            this.NAME = "";
            this.INVENNO = 0;
            this.INVEN_NAME = "";
            this.FIRST_TRANS_DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.LAST_TRANS_DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.FICHE_ID = 0;
            this.LINE_NUMBER = 0;
            this.COST = 0;
            this.REM_AMOUNT = 0;
            this.DELV_AMOUNT = 0;
        }
    }
}

/*
 * Adds an auto-increment SQLite key to the base item-line entity and fills every field with a
 * default. Most fields start at 0 or "". Quantity and both unit-value pairs start at 1, the price
 * currency code is the fixed literal "TL", and the delivery date is today in the database format.
 * Some fields are assigned twice; the later value is the one that stays.
 */
using System;

using System.Runtime.CompilerServices;

namespace PriroVik.Model.lorlarixProcess.ItemLine
{
    public class eTempItemLine : PriroVik.EntityMain.i2bProcess.ItemLine.eTempItemLine
    {
        private int _ID;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public eTempItemLine()
        {
            this.ID = 0;
            this.FICHE_ID = 0;
            this.IO_CODE = 0;
            this.SOURCE_ = 0;
            this.SOURCE_NAME = "";
            this.TRACKTYPE = 0;
            this.STOCKREF = 0;
            this.STOCK_CODE = "";
            this.STOCK_NAME = "";
            this.UNIT_NAME = "";
            this.SECOND_UNIT_NAME = "";
            this.BARCODE = "";
            // Overwritten below: AMOUNT finishes at 1, so a fresh line means one unit.
            this.AMOUNT = 0;
            this.SECOND_AMOUNT = 0;
            this.PRICE = 0;
            this.TOTAL = 0;
            this.DISC1_RATE = 0;
            this.DISC2_RATE = 0;
            this.DISC3_RATE = 0;
            this.DISC4_RATE = 0;
            this.DISC5_RATE = 0;
            this.DISC6_RATE = 0;
            this.DISC1_TOTAL = 0;
            this.DISC2_TOTAL = 0;
            this.DISC3_TOTAL = 0;
            this.DISC4_TOTAL = 0;
            this.DISC5_TOTAL = 0;
            this.DISC6_TOTAL = 0;
            this.ITEM_DISC_TOTAL = 0;
            this.GEN_DISC_TOTAL = 0;
            this.DISC_TOTAL = 0;
            this.LINE_TOTAL = 0;
            this.LINE_NUMBER = 0;
            this.NET_TOTAL = 0;
            this.NET_PRICE = 0;
            this.DELIVERY_DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.DELIVERY_CODE = "";
            this.DetailForScreen = "";
            this.LINETYPE = 0;
            this.SOURCEINDEX = 0;
            this.SOURCECOSTGRP = 0;
            // This later assignment is the value that stays, giving a new line a quantity of 1
            // while PRICE and TOTAL remain 0.
            this.AMOUNT = 1;
            this.PRICE = 0;
            this.TOTAL = 0;
            this.LINEEXP = "";
            this.UOMREF = 0;
            this.USREF = 0;
            // Unit values default to 1, so a ratio between them stays 1 rather than dividing by
            // zero.
            this.UINFO1 = 1;
            this.UINFO2 = 1;
            this.SECOND_UINFO1 = 1;
            this.SECOND_UINFO2 = 1;
            this.VAT = 0;
            this.VATAMNT = 0;
            this.VATMATRAH = 0;
            this.GLOBTRANS = 0;
            this.PARENTLNREF = 0;
            this.DISCPER = 0;
            this.LOGICALREF = 0;
            this.SERIAL_NUMBERS = "";
            this.ITEM_SIZE = 0;
            this.ITEM_WEIGHT = 0;
            this.ITEM_GROSS_SIZE = 0;
            this.ITEM_GROSS_WEIGHT = 0;
            this.PRPRICE = 0;
            this.TRCURR = 0;
            // The price currency code is the literal "TL", not the sTemp value that eTempFiche
            // copies into TRCURRCODE.
            this.PRCURRCODE = "TL";
            this.TRRATE = 0;
            this.PRRATE = 0;
            this.SHELFCODE = "";
            this.SALESMAN_REF = 0;
            this.SOURCE_FICHEREF = 0;
            this.VAT_INC = 0;
            this.SPECODE1 = "";
            this.SPECODE2 = "";
            this.VARIANTREF = 0;
            this.VARIANTCODE = "";
            this.DONT_RESERVE = false;
            this.SALES_PRICE = 0;
            this.PROM_LINE_NUMBER = 0;
        }
    }
}

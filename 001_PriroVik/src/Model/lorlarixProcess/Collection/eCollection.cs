/*
 * Adds an auto-increment SQLite key to the base collection entity. The constructor gives every
 * field a non-null default: empty strings, zero numbers, and today's date from
 * sData.DateStringFormatForDatabase() for both DATE and EXPIRY_DATE. It also sets TIME to the
 * current hour and minute in HH:mm form. A new object can therefore be inserted as is, and the
 * database assigns ID.
 */
using System;

using System.Runtime.CompilerServices;


namespace PriroVik.Model.lorlarixProcess.Collection
{
    public class eCollection : PriroVik.EntityMain.lorlarixProcess.Collection.eCollection
    {     
        private int _ID;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public eCollection()
        {
            this.ID = 0;
            this.GUID = "";
            this.STATUS = 0;
            this.CUSTOMER_CODE = "";
            this.CUSTOMER_NAME = "";
            // The date is taken only once, so DATE and EXPIRY_DATE both hold the day on which the
            // object was built.
            this.DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());

            String hourText;
            // Pads a one-digit hour with a leading zero, so 7 becomes "07" and TIME keeps a fixed
            // five-character HH:mm shape.
            if (System.DateTime.Now.Hour.ToString().Length <= 1)
                hourText = "0" + System.DateTime.Now.Hour.ToString();
            else
                hourText = System.DateTime.Now.Hour.ToString();
            String minuteText;
            // Pads the minute the same way: 5 becomes "05", so 7:05 becomes "07:05" instead of
            // "7:5".
            if (System.DateTime.Now.Minute.ToString().Length <= 1)
                minuteText = "0" + System.DateTime.Now.Minute.ToString();
            else
                minuteText = System.DateTime.Now.Minute.ToString();

            this.TIME = hourText + ":" + minuteText;
            this.SOURCE = 0;
            this.CARD_CODE = "";
            this.CARD_NAME = "";
            this.SPECODE = "";
            this.DOCUMENT_NUMBER = "";
            this.TOTAL = 0;
            this.EXPLAIN1 = "";
            this.EXPLAIN2 = "";
            this.CREDITCARD_NUMBER = "";
            // Expiry defaults to today rather than being empty, so an unedited record carries
            // today's date.
            this.EXPIRY_DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.BANK_CODE = "";
            this.BANK_BRANCH_CODE = "";
            this.CHECK_BOND_NUMBER = "";
            this.BANK_ACOUNT_NUMBER = "";
            this.TRCODE = 0;
            this.DOC_TYPE = 0;
            this.isCIRO = 0;
            this.EMAIL = "";
            this.BRANCH_NR = 0;
            this.DEPARTMENT_NR = 0;
            this.SALESMAN_ID = 0;
            this.LOGOREC_REFNO = 0;
            this.TRANSFER_ERROR = "";
            this.ORIGINAL_PAYER = "";
            this.PROJECT_REF = 0;
        }
    }
}

/*
 * Adds an auto-increment SQLite key to the base fiche header entity and fills every field with a
 * default when the object is built. Text fields start as "" and numeric and flag fields start as 0
 * or false. DATE comes from the shared database date format and TIME is the current time as
 * zero-padded HH:mm. The currency code is copied from sTemp.SubAccountCurrentCodeStr. Because all
 * values are fixed at construction, a header kept for a while still holds the date, time and
 * currency code from when it was created.
 */
using System;

using System.Runtime.CompilerServices;

namespace PriroVik.Model.lorlarixProcess.Fiche
{
    public class eTempFiche : PriroVik.EntityMain.i2bProcess.Fiche.eTempFiche
    {
        /// <summary>
        /// Starts at 0 so the SQLite library generates the key on insert; the constructor sets the
        /// same value again.
        /// </summary>
        private int _ID = 0;

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public eTempFiche()
        {
            this.ID = 0;
            this.GUID = "";
            this.STATUS = 0;
            this.SOURCE = 0;
            this.LOGO_REC_REFNO = 0;
            this.COMMON_REFNO = 0;

            String hourText;
            // Pads a one-digit hour to two characters, so 8 becomes "08".
            if (System.DateTime.Now.Hour.ToString().Length <= 1)
                hourText = "0" + System.DateTime.Now.Hour.ToString();
            else
                hourText = System.DateTime.Now.Hour.ToString();

            String minuteText;
            // Pads a one-digit minute the same way, so 8:03 gives TIME "08:03".
            if (System.DateTime.Now.Minute.ToString().Length <= 1)
                minuteText = "0" + System.DateTime.Now.Minute.ToString();
            else
                minuteText = System.DateTime.Now.Minute.ToString();

            // Day-only date in the helper's database format, taken at construction.
            this.DATE = System.DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            this.TIME = hourText + ":" + minuteText;
            this.TRCODE = 0;
            this.WAREHOUSE_NUMBER = 0;
            this.WAREHOUSE_CODE = "";
            this.WAREHOUSE_COST_GROUP = 0;
            this.SALESMAN_ID = 0;
            this.TRADING_GRP = "";
            this.CUSTOMER_ID = 0;
            this.CUSTOMERCODE = "";
            this.CUSTOMERNAME = "";
            this.CUSTOMERSPECODE = "";
            this.SHIP_ADDRESS_ID = 0;
            this.ADDRESS1 = "";
            this.ADDRESS2 = "";
            this.COUNTRY = "";
            this.CITY = "";
            this.TOWN = "";
            this.DISTRIC = "";
            this.TAXOFFICE = "";
            this.TAXNUMBER = "";
            this.PAYMENT_REF = 0;
            this.PAYMENT_EXP = "";
            this.DOCUMENT_NUMBER = "";
            this.SPECODE1 = "";
            this.GEN_EXPL1 = "";
            this.GEN_EXPL2 = "";
            this.GEN_EXPL3 = "";
            this.GEN_EXPL4 = "";
            this.GEN_EXPL5 = "";
            this.GEN_EXPL6 = "";
            // All monetary totals start at 0; nothing in this class recomputes them from the
            // lines.
            this.VAT_RATE = 0;
            this.VAT_TOTAL = 0;
            this.GROSS_TOTAL = 0;
            this.TOTAL_DISCOUNTED = 0;
            this.SUBTOTAL = 0;
            this.ADD_DISCONTS = 0;
            this.NET_TOTAL = 0;
            // The customer capability flags and the document-kind flags are ints, not bools, and
            // all start at 0.
            this.IS_EINVOCE_CUSTOMER = 0;
            this.IS_EARCHIVE_CUSTOMER = 0;
            this.IS_EWAYBILL_CUSTOMER = 0;
            this.IS_EWAYBILL_ARCHIVE_CUSTOMER = 0;
            this.E_INVOICE = 0;
            this.E_INVOICE_SENARYO = 0;
            this.E_WAYBILL = 0;
            this.E_WAYBILL_SENARYO = 0;
            this.EMAIL = "";
            this.BRANCH_NR = 0;
            this.BRANCH_CODE = "";
            this.FACTORY_NR = 0;
            this.DEPARTMENT_NR = 0;
            this.TRANSFER_ERROR = "";
            this.CREATE_INVOICE_AFTERORDER = false;
            this.CREATE_WAYBILL_AFTERORDER = false;
            this.PAYMENT_CASH_ID = 0;
            this.TRCURR = 0;
            // Copies the current value of the shared code when the header is built; later changes
            // to sTemp do not update it.
            this.TRCURRCODE = PriroVik.Helper.sTemp.SubAccountCurrentCodeStr;
            this.TRRATE = 0;
            this.TRNET = 0;
            this.LINEEXCTYP = 0;
            this.SHIPPED_TYPE = 0;
            this.isORDER_CONFIRMED = false;
            this.ROOT_ENABLE = false;
            this.ROOT_ORDER_ENABLE = false;
            this.ROOT_ORDER_NUMBER = 0;
            this.ROOT_USERCODE = "";
            this.DEPARTMENT_NR = 0;
            this.CYPHCODE = "";
            this.IS_DISCOUNT_APPLIED = false;
            this.PREPAYMENT_ACTIVE = false;
            this.PREPAYMENT_TOTAL = 0;
            this.PREPAYMENT_REMAINED = 0;
            this.APPLY_CAMPAIGN = false;
            this.PROJECT_REF = 0;
            this.GEN_DISC_RATE = 0;
            this.DISC_TYPE = 0;
            this.INSTEADOF_DESP = 0;
            this.TRANSPORTER_CODE = "";
            this.DRV_NAME = "";
            this.DRV_SURNAME = "";
            this.DRV_TCK = "";
            this.DRV_PLATENO = "";
            // This date uses the fixed pattern "yyyy-MM-dd" instead of
            // DateStringFormatForDatabase(), so it matches DATE's format only when that helper
            // returns the same pattern.
            this.DELIVERY_DATE = System.DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            this.CUSTOMER_ORDER_NO = "";
        }
    }
}

/*
 * Holds one entry made up of references, a selection flag, a code and name, and an inventory
 * number and name. It also holds first and last transaction dates, a cost, remaining and delivered
 * amounts, and an expiry date. The constructor sets the numbers to zero, the texts to empty
 * strings and all three dates to today's local date as yyyy-MM-dd. No getter guards against null.
 */
using System;

namespace PriroVik.EntityMain.i2bProcess
{
    public class eStockSerialNumber
    {
        int _SOURCE_LINEREF; public int SOURCE_LINEREF { get { return _SOURCE_LINEREF; } set { _SOURCE_LINEREF = value; } }
        int _LINE_NUMBER; public int LINE_NUMBER { get { return _LINE_NUMBER; } set { _LINE_NUMBER = value; } }
        int _FICHE_ID; public int FICHE_ID { get { return _FICHE_ID; } set { _FICHE_ID = value; } }
        /// <summary>
        /// IS_SELECTED starts false and changes only when a caller sets it.
        /// </summary>
        bool _IS_SELECTED; public bool IS_SELECTED { get { return _IS_SELECTED; } set { _IS_SELECTED = value; } }
        int _SLREF; public int SLREF { get { return _SLREF; } set { _SLREF = value; } }
        int _ITEMREF; public int ITEMREF { get { return _ITEMREF; } set { _ITEMREF = value; } }
        string _CODE; public string CODE { get { return _CODE; } set { _CODE = value; } }
        string _NAME; public string NAME { get { return _NAME; } set { _NAME = value; } }
        int _INVENNO; public int INVENNO { get { return _INVENNO; } set { _INVENNO = value; } }
        string _INVEN_NAME; public string INVEN_NAME { get { return _INVEN_NAME; } set { _INVEN_NAME = value; } }
        string _FIRST_TRANS_DATE; public string FIRST_TRANS_DATE { get { return _FIRST_TRANS_DATE; } set { _FIRST_TRANS_DATE = value; } }
        string _LAST_TRANS_DATE; public string LAST_TRANS_DATE { get { return _LAST_TRANS_DATE; } set { _LAST_TRANS_DATE = value; } }
        /// <summary>
        /// COST, REM_AMOUNT and DELV_AMOUNT are independent doubles; nothing here limits
        /// DELV_AMOUNT to REM_AMOUNT or rejects negative values.
        /// </summary>
        double _COST; public double COST { get { return _COST; } set { _COST = value; } }
        double _REM_AMOUNT; public double REM_AMOUNT { get { return _REM_AMOUNT; } set { _REM_AMOUNT = value; } }
        double _DELV_AMOUNT; public double DELV_AMOUNT { get { return _DELV_AMOUNT; } set { _DELV_AMOUNT = value; } }
        /// <summary>
        /// DELV_AMOUNT_STR is stored separately from DELV_AMOUNT, so setting one leaves the other
        /// unchanged. It starts as "0" to match the initial DELV_AMOUNT of 0.
        /// </summary>
        string _DELV_AMOUNT_STR; public string DELV_AMOUNT_STR { get { return _DELV_AMOUNT_STR; } set { _DELV_AMOUNT_STR = value; } }
        string _EXPDATE; public string EXPDATE { get { return _EXPDATE; } set { _EXPDATE = value; } }

        public eStockSerialNumber()
        {
            IS_SELECTED = false;
            SLREF = 0;
            ITEMREF = 0;
            CODE = "";
            NAME = "";
            INVENNO = 0;
            INVEN_NAME = "";
            // Each date comes from its own call to DateTime.Now, so an object constructed across
            // midnight can have dates one day apart.
            FIRST_TRANS_DATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            LAST_TRANS_DATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            FICHE_ID = 0;
            LINE_NUMBER = 0;
            COST = 0;
            REM_AMOUNT = 0;
            DELV_AMOUNT = 0;
            SOURCE_LINEREF = 0;

            REM_AMOUNT = 0;
            DELV_AMOUNT = 0;
            DELV_AMOUNT_STR = "0";
            EXPDATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
        }
    }
}

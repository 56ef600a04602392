/*
 * Holds one stock document record. It carries a status and reference number, date and time, and a
 * transaction code. It also holds source and target branch, factory and warehouse data, salesman
 * and customer, document texts, three totals, a transfer error text, and transporter and driver
 * details. The constructor gives every member except TIME a value, with DATE set to the current
 * local date as a yyyy-MM-dd string. Most string getters store and return an empty string when
 * read while null, but TIME and the transporter and driver properties have no such guard. No
 * property checks ranges or keeps the totals consistent with each other.
 */
using System;

namespace PriroVik.EntityMain.i2bProcess.Stock
{
    public class eTempStockFiche
    {
        /// <summary>
        /// GUID starts empty, and nothing in this class generates one.
        /// </summary>
        string _GUID; public string GUID { get { return _GUID; } set { _GUID = value; } }
        int _STATUS; public int STATUS { get { return _STATUS; } set { _STATUS = value; } }
        int _LOGO_REC_REFNO; public int LOGO_REC_REFNO { get { return _LOGO_REC_REFNO; } set { _LOGO_REC_REFNO = value; } }
        /// <summary>
        /// DATE and TIME are plain strings, so their format depends on what callers assign; only
        /// the constructor's default for DATE follows yyyy-MM-dd.
        /// </summary>
        string _DATE; public string DATE { get { return _DATE; } set { _DATE = value; } }
        /// <summary>
        /// TIME is the one member the constructor leaves untouched, so it reads as null until set.
        /// </summary>
        string _TIME; public string TIME { get { return _TIME; } set { _TIME = value; } }
        int _TRCODE; public int TRCODE { get { return _TRCODE; } set { _TRCODE = value; } }
        /// <summary>
        /// Unlike the null-guarded getters in the other entity classes, this one writes the empty
        /// string back into the field, so after the first read of a null value the field itself is
        /// no longer null.
        /// </summary>
        string _CUSTOMERCODE; public string CUSTOMERCODE { get { if (_CUSTOMERCODE == null) { _CUSTOMERCODE = ""; } return _CUSTOMERCODE; } set { _CUSTOMERCODE = value; } }
        int _MAIN_BRANCH_NR; public int MAIN_BRANCH_NR { get { return _MAIN_BRANCH_NR; } set { _MAIN_BRANCH_NR = value; } }
        int _MAIN_FACTORY_NR; public int MAIN_FACTORY_NR { get { return _MAIN_FACTORY_NR; } set { _MAIN_FACTORY_NR = value; } }
        string _MAIN_BRANCH_CODE; public string MAIN_BRANCH_CODE { get { if (_MAIN_BRANCH_CODE == null) { _MAIN_BRANCH_CODE = ""; } return _MAIN_BRANCH_CODE; } set { _MAIN_BRANCH_CODE = value; } }
        int _TARGET_BRANCH_NR; public int TARGET_BRANCH_NR { get { return _TARGET_BRANCH_NR; } set { _TARGET_BRANCH_NR = value; } }
        int _TARGET_FACTORY_NR; public int TARGET_FACTORY_NR { get { return _TARGET_FACTORY_NR; } set { _TARGET_FACTORY_NR = value; } }
        string _TARGET_BRANCH_CODE; public string TARGET_BRANCH_CODE { get { if (_TARGET_BRANCH_CODE == null) { _TARGET_BRANCH_CODE = ""; } return _TARGET_BRANCH_CODE; } set { _TARGET_BRANCH_CODE = value; } }
        int _MAIN_WAREHOUSE_NUMBER; public int MAIN_WAREHOUSE_NUMBER { get { return _MAIN_WAREHOUSE_NUMBER; } set { _MAIN_WAREHOUSE_NUMBER = value; } }
        string _MAIN_WAREHOUSE_CODE; public string MAIN_WAREHOUSE_CODE { get { if (_MAIN_WAREHOUSE_CODE == null) { _MAIN_WAREHOUSE_CODE = ""; } return _MAIN_WAREHOUSE_CODE; } set { _MAIN_WAREHOUSE_CODE = value; } }
        int _MAIN_WAREHOUSE_COST_GROUP; public int MAIN_WAREHOUSE_COST_GROUP { get { return _MAIN_WAREHOUSE_COST_GROUP; } set { _MAIN_WAREHOUSE_COST_GROUP = value; } }
        int _TARGET_WAREHOUSE_NUMBER; public int TARGET_WAREHOUSE_NUMBER { get { return _TARGET_WAREHOUSE_NUMBER; } set { _TARGET_WAREHOUSE_NUMBER = value; } }
        string _TARGET_WAREHOUSE_CODE; public string TARGET_WAREHOUSE_CODE { get { if (_TARGET_WAREHOUSE_CODE == null) { _TARGET_WAREHOUSE_CODE = ""; } return _TARGET_WAREHOUSE_CODE; } set { _TARGET_WAREHOUSE_CODE = value; } }
        int _TARGET_WAREHOUSE_COST_GROUP; public int TARGET_WAREHOUSE_COST_GROUP { get { return _TARGET_WAREHOUSE_COST_GROUP; } set { _TARGET_WAREHOUSE_COST_GROUP = value; } }
        int _SALESMAN_ID; public int SALESMAN_ID { get { return _SALESMAN_ID; } set { _SALESMAN_ID = value; } }
        string _SALESMANNAME; public string SALESMANNAME { get { if (_SALESMANNAME == null) { _SALESMANNAME = ""; } return _SALESMANNAME; } set { _SALESMANNAME = value; } }
        string _DOCUMENT_NUMBER; public string DOCUMENT_NUMBER { get { if (_DOCUMENT_NUMBER == null) { _DOCUMENT_NUMBER = ""; } return _DOCUMENT_NUMBER; } set { _DOCUMENT_NUMBER = value; } }
        string _SPECODE1; public string SPECODE1 { get { if (_SPECODE1 == null) { _SPECODE1 = ""; } return _SPECODE1; } set { _SPECODE1 = value; } }
        string _EXPL1; public string EXPL1 { get { if (_EXPL1 == null) { _EXPL1 = ""; } return _EXPL1; } set { _EXPL1 = value; } }
        string _EXPL2; public string EXPL2 { get { if (_EXPL2 == null) { _EXPL2 = ""; } return _EXPL2; } set { _EXPL2 = value; } }
        /// <summary>
        /// The three totals are independent doubles; setting GROSS_TOTAL or TOTALDISCOUNTED does
        /// not recompute NET_TOTAL.
        /// </summary>
        double _GROSS_TOTAL; public double GROSS_TOTAL { get { return _GROSS_TOTAL; } set { _GROSS_TOTAL = value; } }
        double _TOTALDISCOUNTED; public double TOTALDISCOUNTED { get { return _TOTALDISCOUNTED; } set { _TOTALDISCOUNTED = value; } }
        double _NET_TOTAL; public double NET_TOTAL { get { return _NET_TOTAL; } set { _NET_TOTAL = value; } }
        /// <summary>
        /// TRANSFER_ERROR starts empty and, like the other guarded strings, never reads as null.
        /// </summary>
        string _TRANSFER_ERROR; public string TRANSFER_ERROR { get { if (_TRANSFER_ERROR == null) { _TRANSFER_ERROR = ""; } return _TRANSFER_ERROR; } set { _TRANSFER_ERROR = value; } }
        int _DEPARTMENT_NR; public int DEPARTMENT_NR { get { return _DEPARTMENT_NR; } set { _DEPARTMENT_NR = value; } }
        /// <summary>
        /// E_WAYBILL is an int starting at 0, and its values are neither checked nor named here.
        /// </summary>
        int _E_WAYBILL; public int E_WAYBILL { get { return _E_WAYBILL; } set { _E_WAYBILL = value; } }
        /// <summary>
        /// From here down the getters have no null guard: the constructor's empty strings hold
        /// until null is assigned, after which null is returned.
        /// </summary>
        string _TRANSPORTER_CODE; public string TRANSPORTER_CODE { get { return _TRANSPORTER_CODE; } set { _TRANSPORTER_CODE = value; } }
        string _DRV_NAME; public string DRV_NAME { get { return _DRV_NAME; } set { _DRV_NAME = value; } }
        string _DRV_SURNAME; public string DRV_SURNAME { get { return _DRV_SURNAME; } set { _DRV_SURNAME = value; } }
        string _DRV_TCK; public string DRV_TCK { get { return _DRV_TCK; } set { _DRV_TCK = value; } }
        string _DRV_PLATENO; public string DRV_PLATENO { get { return _DRV_PLATENO; } set { _DRV_PLATENO = value; } }

        public eTempStockFiche()
        {
            GUID = "";
            STATUS = 0;
            LOGO_REC_REFNO = 0;
            // DateTime.Now gives local time, so a record created just after local midnight carries
            // the new day even if UTC is still on the previous one. The custom format string uses
            // the current culture's calendar.
            DATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            TRCODE = 0;
            MAIN_WAREHOUSE_CODE = "";
            MAIN_WAREHOUSE_COST_GROUP = 0;
            MAIN_WAREHOUSE_NUMBER = 0;
            TARGET_WAREHOUSE_CODE = "";
            TARGET_WAREHOUSE_COST_GROUP = 0;
            TARGET_WAREHOUSE_NUMBER = 0;
            SALESMAN_ID = 0;
            SALESMANNAME = "";
            CUSTOMERCODE = "";
            DOCUMENT_NUMBER = "";
            SPECODE1 = "";
            EXPL1 = "";
            EXPL2 = "";
            GROSS_TOTAL = 0;
            TOTALDISCOUNTED = 0;
            NET_TOTAL = 0;
            MAIN_BRANCH_NR = 0;
            MAIN_FACTORY_NR = 0;
            TARGET_BRANCH_NR = 0;
            TARGET_FACTORY_NR = 0;
            TRANSFER_ERROR = "";
            DEPARTMENT_NR = 0;
            E_WAYBILL = 0;
            TRANSPORTER_CODE = "";
            DRV_NAME = "";
            DRV_SURNAME = "";
            DRV_TCK = "";
            DRV_PLATENO = "";
        }
    }
}

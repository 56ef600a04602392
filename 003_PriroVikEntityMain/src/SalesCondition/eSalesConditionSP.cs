/*
 * Bundles a company, an integer TYPE and three CODE/SPECODE pairs, for customer, item and PAYPLAN,
 * into one object filled by assignment.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.SalesCondition
{
    public class eSalesConditionSP
    {
        private eCompanyInfo _Company;

        private int _TYPE;

        private string _CUSTOMER_CODE;

        private string _CUSTOMER_SPECODE;

        private string _ITEM_CODE;

        private string _ITEM_SPECODE;

        private string _PAYPLAN_CODE;

        private string _PAYPLAN_SPECODE;

        /// <summary>
        /// Company starts null and TYPE starts at 0. Every string starts as "", so an unset code
        /// field reads as an empty string rather than null.
        /// </summary>
        public eSalesConditionSP()
        {
            this.Company = null;
            this.TYPE = 0;
            this.CUSTOMER_CODE = "";
            this.CUSTOMER_SPECODE = "";
            this.ITEM_CODE = "";
            this.ITEM_SPECODE = "";
            this.PAYPLAN_CODE = "";
            this.PAYPLAN_SPECODE = "";
        }

        public eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        public int TYPE
        {
            get { return _TYPE; }
            set { _TYPE = value; }
        }

        /// <summary>
        /// These getters add no null guard, unlike most string getters of eAdvancedVisit, so a
        /// string assigned null reads back as null.
        /// </summary>
        public string CUSTOMER_CODE
        {
            get { return _CUSTOMER_CODE; }
            set { _CUSTOMER_CODE = value; }
        }

        public string CUSTOMER_SPECODE
        {
            get { return _CUSTOMER_SPECODE; }
            set { _CUSTOMER_SPECODE = value; }
        }

        public string ITEM_CODE
        {
            get { return _ITEM_CODE; }
            set { _ITEM_CODE = value; }
        }

        public string ITEM_SPECODE
        {
            get { return _ITEM_SPECODE; }
            set { _ITEM_SPECODE = value; }
        }

        public string PAYPLAN_CODE
        {
            get { return _PAYPLAN_CODE; }
            set { _PAYPLAN_CODE = value; }
        }

        public string PAYPLAN_SPECODE
        {
            get { return _PAYPLAN_SPECODE; }
            set { _PAYPLAN_SPECODE = value; }
        }
    }
}

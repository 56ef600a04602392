/*
 * Plain data holders for bank card records: eBankCard carries references, a card type, code, name,
 * currency, main bank name and balance, while eBankCardSP pairs a company object with a code.
 * Neither class has logic beyond property access. Every string property returns an empty string
 * when its backing field is null, so reading CODE, NAME or MAINBANK_NAME never yields null.
 */
namespace PriroVik.EntityMain.Bank.BankCard
{
    public class eBankCard
    {
        #region PROPERTIES
        private int _LOGICALREF;
        private int _MAIN_BANKREF;
        private int _CARDTYPE;
        private string _CODE;
        private string _NAME;
        private int _CURRENCY;
        private string _MAINBANK_NAME;
        private double _BALANCE;
        #endregion
        #region Get/Set PROPERTIES
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }
        public int MAIN_BANKREF
        {
            get { return _MAIN_BANKREF; }
            set { _MAIN_BANKREF = value; }
        }
        public int CARDTYPE
        {
            get { return _CARDTYPE; }
            set { _CARDTYPE = value; }
        }
        public string CODE
        {
            // A null field reads back as an empty string, so assigning null through the setter
            // still returns "". NAME, MAINBANK_NAME and eBankCardSP.CODE use the same guard.
            get { if (_CODE != null) return _CODE; return ""; }
            set { _CODE = value; }
        }
        public string NAME
        {
            get { if (_NAME != null) return _NAME; return ""; }
            set { _NAME = value; }
        }
        public int CURRENCY
        {
            get { return _CURRENCY; }
            set { _CURRENCY = value; }
        }
        public string MAINBANK_NAME
        {
            get { if (_MAINBANK_NAME != null) return _MAINBANK_NAME; return ""; }
            set { _MAINBANK_NAME = value; }
        }
        public double BALANCE
        {
            get { return _BALANCE; }
            set { _BALANCE = value; }
        }
        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// Assigns every property through its setter, giving zero numbers and empty strings; the
        /// string defaults match what the getters would return for null anyway.
        /// </summary>
        public eBankCard()
        {
            LOGICALREF = 0;
            MAIN_BANKREF = 0;
            CARDTYPE = 0;
            CODE = "";
            NAME = "";
            CURRENCY = 0;
            MAINBANK_NAME = "";
            BALANCE = 0;
        }

        #endregion

    }

    public class eBankCardSP
    {
        #region PROPERTIES
        private Common.Company.eCompanyInfo _Company;
        private string _CODE;

        #endregion
        #region Get/Set PROPERTIES
        public Common.Company.eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }
        public string CODE
        {
            get { if (_CODE != null) return _CODE; return ""; }
            set { _CODE = value; }
        }
        #endregion
        #region CONSTRUCTOR

        public eBankCardSP()
        {
            // Company starts null and its getter does no substitution, so callers must check it
            // before use.
            Company = null;
            CODE = "";
        }

        #endregion

    }
}

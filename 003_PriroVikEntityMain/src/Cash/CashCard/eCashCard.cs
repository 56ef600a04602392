/*
 * Holds one cash card record with its balance figures, plus a small companion type that carries
 * only a company and a code. The getters for CODE, NAME and SPECODE return an empty string when
 * the stored value is null, so readers of those members never get null.
 */
namespace PriroVik.EntityMain.Cash.CashCard
{
    public class eCashCard
    {
        /// <summary>
        /// The constructor sets every member explicitly. ALL_BALANCE is a string while the other
        /// three balances are doubles, so it starts as an empty string rather than zero.
        /// </summary>
        public eCashCard()
        {
            LOGICALREF = 0;
            CODE = "";
            NAME = "";
            SPECODE = "";
            ACTIVE = 0;
            CURRENCY = 0;
            ALL_BALANCE = "";
            BALANCE = 0;
            CURRENCY_BALANCE = 0;
            TOTAL_BALANCE = 0;
        }

        private int _LOGICALREF;
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }

        private string _CODE;
        public string CODE
        {
            get
            {
                // Because of this fallback, assigning null and then reading the property back
                // gives "" rather than null.
                if (_CODE != null)
                    return _CODE;
                else
                    return "";
            }
            set { _CODE = value; }
        }

        private string _NAME;
        public string NAME
        {
            get
            {
                if (_NAME != null)
                    return _NAME;
                else
                    return "";
            }
            set { _NAME = value; }
        }

        private string _SPECODE;
        public string SPECODE
        {
            get
            {
                if (_SPECODE != null)
                    return _SPECODE;
                else
                    return "";
            }
            set { _SPECODE = value; }
        }

        private int _ACTIVE;
        public int ACTIVE
        {
            get { return _ACTIVE; }
            set { _ACTIVE = value; }
        }

        private int _CURRENCY;
        public int CURRENCY
        {
            get { return _CURRENCY; }
            set { _CURRENCY = value; }
        }

        private double _BALANCE;
        public double BALANCE
        {
            get { return _BALANCE; }
            set { _BALANCE = value; }
        }

        private double _CURRENCY_BALANCE;
        public double CURRENCY_BALANCE
        {
            get { return _CURRENCY_BALANCE; }
            set { _CURRENCY_BALANCE = value; }
        }

        /// <summary>
        /// This getter has no null fallback, unlike CODE, NAME and SPECODE, so a null assigned here
        /// is returned as null.
        /// </summary>
        private string _ALL_BALANCE;
        public string ALL_BALANCE
        {
            get { return _ALL_BALANCE; }
            set { _ALL_BALANCE = value; }
        }

        private double _TOTAL_BALANCE;
        public double TOTAL_BALANCE
        {
            get { return _TOTAL_BALANCE; }
            set { _TOTAL_BALANCE = value; }
        }
    }

    /// <summary>
    /// The constructor sets only CODE, so Company stays null until a caller assigns it.
    /// </summary>
    public class eCashCardSP
    {
        public eCashCardSP()
        {
            CODE = "";
        }

        private PriroVik.EntityMain.Common.Company.eCompanyInfo _Company;
        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        private string _CODE;
        public string CODE
        {
            get
            {
                // Same null-to-empty fallback as eCashCard.CODE.
                if (_CODE != null)
                    return _CODE;
                else
                    return "";
            }
            set { _CODE = value; }
        }
    }
}

/*
 * Records one balance figure for a customer in a given currency, identified by the customer id and
 * a currency number, with a currency name beside it. All members start at 0 or an empty string and
 * are plain pass-through properties.
 */
namespace PriroVik.EntityMain.Customer.CARD
{
    public class eCustomerBalance
    {
        private int _CUSTOMERID;
        private int _CURRENCYNR;
        private string _CURRENCYNAME;
        private double _BALANCE;

        public eCustomerBalance()
        {
            BALANCE = 0;
            CURRENCYNAME = "";
            CURRENCYNR = 0;
            CUSTOMERID = 0;
        }

        public int CUSTOMERID
        {
            get
            {
                return _CUSTOMERID;
            }
            set
            {
                _CUSTOMERID = value;
            }
        }

        public int CURRENCYNR
        {
            get
            {
                return _CURRENCYNR;
            }
            set
            {
                _CURRENCYNR = value;
            }
        }

        public string CURRENCYNAME
        {
            get
            {
                return _CURRENCYNAME;
            }
            set
            {
                _CURRENCYNAME = value;
            }
        }

        /// <summary>
        /// BALANCE is a double with no sign restriction, so negative values are stored as given.
        /// </summary>
        public double BALANCE
        {
            get
            {
                return _BALANCE;
            }
            set
            {
                _BALANCE = value;
            }
        }
    }
}

/*
 * Holds one currency's exchange figures for a single date as a mutable data object: an exchange
 * date, a number, code and name for the currency, and four double rates. The constructor gives
 * every member a neutral value through its property setter. Only the two string properties add
 * behaviour: each returns an empty string when its field holds null.
 */
using System;

namespace PriroVik.EntityMain.Currency
{
    public class eCurrencyManagement
    {
        private DateTime _EXCHANGEDATE;
        private int _CURNUMBER;
        private string _CURCODE;
        private string _CURNAME;
        private double _MBFOREXBUYING;
        private double _MBFOREXSELLING;
        private double _MBBANKNOTEBUYING;
        private double _MBBANKNOTESELLING;

        public eCurrencyManagement()
        {
            // The starting date is the fixed 1900-01-01 rather than DateTime.MinValue, so code
            // reading an unfilled instance sees that date.
            EXCHANGEDATE=new DateTime(1900,1,1);
            CURNUMBER=0;
            CURCODE="";
            CURNAME="";
            MBFOREXBUYING=0;
            MBFOREXSELLING=0;
            MBBANKNOTEBUYING=0;
            MBBANKNOTESELLING=0;
        }

        public DateTime EXCHANGEDATE
        {
            get
            {
                return _EXCHANGEDATE;
            }
            set
            {
                _EXCHANGEDATE = value;
            }
        }

        public int CURNUMBER
        {
            get
            {
                return _CURNUMBER;
            }
            set
            {
                _CURNUMBER = value;
            }
        }

        public string CURCODE
        {
            get
            {
                // A null passed to the setter is kept in the field, but the getter hides it, so
                // CURCODE always reads as a string. CURNAME below follows the same rule.
                if (_CURCODE != null)
                {
                    return _CURCODE;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CURCODE = value;
            }
        }

        public string CURNAME
        {
            get
            {
                if (_CURNAME != null)
                {
                    return _CURNAME;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _CURNAME = value;
            }
        }

        /// <summary>
        /// The four rate properties are plain doubles with no range or sign check, and each reports
        /// 0 until it is set.
        /// </summary>
        public double MBFOREXBUYING
        {
            get
            {
                return _MBFOREXBUYING;
            }
            set
            {
                _MBFOREXBUYING = value;
            }
        }

        public double MBFOREXSELLING
        {
            get
            {
                return _MBFOREXSELLING;
            }
            set
            {
                _MBFOREXSELLING = value;
            }
        }

        public double MBBANKNOTEBUYING
        {
            get
            {
                return _MBBANKNOTEBUYING;
            }
            set
            {
                _MBBANKNOTEBUYING = value;
            }
        }

        public double MBBANKNOTESELLING
        {
            get
            {
                return _MBBANKNOTESELLING;
            }
            set
            {
                _MBBANKNOTESELLING = value;
            }
        }
    }
}

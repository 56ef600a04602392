/*
 * Carries a single currency value for a date held as text, together with the currency's number,
 * code and name. The constructor stamps today's local date and leaves the other members empty or
 * zero.
 */
using System;

namespace PriroVik.EntityMain.Currency
{
    public class eCurrencyRate
    {
        private string _CURDATE;
        private int _CURNUMBER;
        private string _CURCODE;
        private string _CURNAME;
        private double _CURVALUE;

        public eCurrencyRate()
        {
            // DateTime.Now.Date drops the time part, and the "yyyy-MM-dd" pattern zero-pads month
            // and day, so the stored text is always ten characters long.
            CURDATE = DateTime.Now.Date.ToString("yyyy-MM-dd");
            CURNUMBER = 0;
            CURCODE = "";
            CURNAME = "";
            CURVALUE = 0;
        }


        public string CURDATE
        {
            get
            {
                return _CURDATE;
            }
            set
            {
                _CURDATE = value;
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

        /// <summary>
        /// There is no null guard here, unlike eCurrencyManagement: assigning null to CURCODE or
        /// CURNAME makes the getter return null.
        /// </summary>
        public string CURCODE
        {
            get
            {
                return _CURCODE;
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
                return _CURNAME;
            }
            set
            {
                _CURNAME = value;
            }
        }

        public double CURVALUE
        {
            get
            {
                return _CURVALUE;
            }
            set
            {
                _CURVALUE = value;
            }
        }
    }
}

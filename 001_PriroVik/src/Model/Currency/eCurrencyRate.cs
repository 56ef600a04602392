/*
 * Extends the base currency-rate entity with an auto-incrementing SQLite primary key so rate rows
 * can be stored locally, and fills default values on construction.
 */
using PriroVik.EntityMain.Currency;
using SQLite;
using System;

namespace PriroVik.Model.Currency
{
    public class eCurrencyRate : PriroVik.EntityMain.Currency.eCurrencyRate
    {
        int _ID;

        [PrimaryKey]
        [AutoIncrementAttribute]
        public int ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
            }
        }

        public eCurrencyRate()
        {
            ID = 0;
            // Keeps only today's local calendar date, as year-month-day text with no time part.
            CURDATE = DateTime.Now.Date.ToString("yyyy-MM-dd");
            CURNUMBER = 0;
            CURCODE = "";
            CURNAME = "";
            CURVALUE = 0;
        }
    }
}

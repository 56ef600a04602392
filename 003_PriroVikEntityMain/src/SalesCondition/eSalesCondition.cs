/*
 * Holds one sales condition row as plain data: line number, priority, three code strings, a
 * formula string, a date range kept as strings and a use type.
 */
using System;

namespace PriroVik.EntityMain.SalesCondition
{
    public class eSalesCondition
    {
        private int _LINENO_;

        private int _PRIORITY;

        private string _STCODES;

        private string _CICODES;

        private string _PAYCODES;

        private string _FORMULA;

        private string _BEGDATE;

        private string _ENDDATE;

        private int _USETYPE;

        /// <summary>
        /// Numbers start at 0 and strings at "", except the two dates. Both dates start as today's
        /// local date in "yyyy-MM-dd" form.
        /// </summary>
        public eSalesCondition()
        {
            this.LINENO_ = 0;
            this.PRIORITY = 0;
            this.STCODES = "";
            this.CICODES = "";
            this.PAYCODES = "";
            this.FORMULA = "";
            // Because the format is zero-padded year-month-day, an ordinal comparison of BEGDATE
            // and ENDDATE orders them the same way as the dates they represent.
            this.BEGDATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            this.ENDDATE = DateTime.Now.Date.Date.ToString("yyyy-MM-dd");
            this.USETYPE = 0;
        }
        public int LINENO_
        {
            get { return _LINENO_; }
            set { _LINENO_ = value; }
        }
        public int PRIORITY
        {
            get { return _PRIORITY; }
            set { _PRIORITY = value; }
        }
        public string STCODES
        {
            get { return _STCODES; }
            set { _STCODES = value; }
        }
        public string CICODES
        {
            get { return _CICODES; }
            set { _CICODES = value; }
        }
        public string PAYCODES
        {
            get { return _PAYCODES; }
            set { _PAYCODES = value; }
        }
        /// <summary>
        /// FORMULA is stored as raw text, and this type neither parses nor checks it.
        /// </summary>
        public string FORMULA
        {
            get { return _FORMULA; }
            set { _FORMULA = value; }
        }
        public string BEGDATE
        {
            get { return _BEGDATE; }
            set { _BEGDATE = value; }
        }
        public string ENDDATE
        {
            get { return _ENDDATE; }
            set { _ENDDATE = value; }
        }
        public int USETYPE
        {
            get { return _USETYPE; }
            set { _USETYPE = value; }
        }
    }
}

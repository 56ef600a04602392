/*
 * Holds header-level values for a campaign calculation: codes and references, discount, VAT and
 * total amounts as doubles, currency fields, two string codes and a date. The class has no
 * behaviour of its own. The constructor zeroes the numbers, empties the strings and stamps the
 * current day, and callers fill in the rest through the setters.
 */
using System;

namespace PriroVik.EntityMain.Campaign
{
    public class eCampaignHeader
    {
        #region PROPERTIES
        private int _TRCODE;
        private int _TRSOURCE;
        private int _CLIENTREF;
        private int _PAYDEFREF;
        private string _PAYMENTCODE;
        /// <summary>
        /// The amount fields are doubles, so sums of them carry binary floating-point rounding;
        /// compare them with a tolerance rather than ==.
        /// </summary>
        private double _ADDDISCOUNTS;
        private double _TOTALDISCOUNTS;
        private double _LINEDISCOUNT;
        private double _TOTALVAT;
        private double _GROSSTOTAL;
        private double _SUBTOTAL;
        private double _NETTOTAL;
        private int _TRCURR;
        private double _TRRATE;
        private double _TRNET;
        private int _LINEEXCTYP;
        private string _CYPHCODE;
        private DateTime _Date;
        #endregion
        #region Get/Set PROPERTIES
        
        public int TRCODE
        {
            get { return _TRCODE; }
            set { _TRCODE = value; }
        }
        public int TRSOURCE
        {
            get { return _TRSOURCE; }
            set { _TRSOURCE = value; }
        }
        public int CLIENTREF
        {
            get { return _CLIENTREF; }
            set { _CLIENTREF = value; }
        }
        public int PAYDEFREF
        {
            get { return _PAYDEFREF; }
            set { _PAYDEFREF = value; }
        }
        public string PAYMENTCODE
        {
            // Unlike the string properties of eBankCard, this getter returns the field as stored,
            // so assigning null reads back as null; CYPHCODE behaves the same way.
            get { return _PAYMENTCODE; }
            set { _PAYMENTCODE = value; }
        }
        public double ADDDISCOUNTS
        {
            get { return _ADDDISCOUNTS; }
            set { _ADDDISCOUNTS = value; }
        }
        public double TOTALDISCOUNTS
        {
            get { return _TOTALDISCOUNTS; }
            set { _TOTALDISCOUNTS = value; }
        }
        public double LINEDISCOUNT
        {
            get { return _LINEDISCOUNT; }
            set { _LINEDISCOUNT = value; }
        }
        public double TOTALVAT
        {
            get { return _TOTALVAT; }
            set { _TOTALVAT = value; }
        }
        public double GROSSTOTAL
        {
            get { return _GROSSTOTAL; }
            set { _GROSSTOTAL = value; }
        }
        public double SUBTOTAL
        {
            get { return _SUBTOTAL; }
            set { _SUBTOTAL = value; }
        }
        public double NETTOTAL
        {
            get { return _NETTOTAL; }
            set { _NETTOTAL = value; }
        }
        public int TRCURR
        {
            get { return _TRCURR; }
            set { _TRCURR = value; }
        }
        public double TRRATE
        {
            get { return _TRRATE; }
            set { _TRRATE = value; }
        }
        public double TRNET
        {
            get { return _TRNET; }
            set { _TRNET = value; }
        }
        public int LINEEXCTYP
        {
            get { return _LINEEXCTYP; }
            set { _LINEEXCTYP = value; }
        }
        public string CYPHCODE
        {
            get { return _CYPHCODE; }
            set { _CYPHCODE = value; }
        }
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// LINEEXCTYP is not assigned here, so it keeps the int default of 0, the same value the
        /// other numeric fields are given explicitly.
        /// </summary>
        public eCampaignHeader()
        {
            TRCODE = 0;
            TRSOURCE = 0;
            CLIENTREF = 0;
            PAYDEFREF = 0;
            PAYMENTCODE = "";
            ADDDISCOUNTS = 0;
            LINEDISCOUNT = 0;
            TOTALDISCOUNTS = 0;
            TOTALVAT = 0;
            SUBTOTAL = 0;
            GROSSTOTAL = 0;
            NETTOTAL = 0;
            TRCURR = 0;
            TRRATE = 0;
            TRNET = 0;
            CYPHCODE = "";
            // Only the calendar day of the local clock is kept: an object built at 14:35 gets a
            // Date of 00:00 on that day, so the time part is always zero after construction.
            DateTime date = DateTime.Now;
            date = date.Date;
            Date = date.Date;
        }

        #endregion

    }
}

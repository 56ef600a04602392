/*
 * Describes one line of a campaign calculation: stock and unit codes, a line type and names,
 * quantity and price figures, six separate discount rates, discount and subtotal sums, VAT values,
 * a net amount and a flag marking campaign lines. The class only stores values and performs no
 * arithmetic, so fields such as TOTAL, DISCTOTALS, SUBTOTALS, VATAMNT or LINENET change only when
 * a caller sets them. The constructor sets every field to zero, false or an empty string.
 */
using PriroVik.EntityMain.User;

namespace PriroVik.EntityMain.Campaign
{
    public class eCampaignLine
    {
        #region PROPERTIES
        /// <summary>
        /// Six independent discount rate slots; this class never combines them with each other or
        /// with DISCPER.
        /// </summary>
        private double _DISC1_RATE;
        private double _DISC2_RATE;
        private double _DISC3_RATE;
        private double _DISC4_RATE;
        private double _DISC5_RATE;
        private double _DISC6_RATE;
        private int _LINE_NO;
        private string _STOCKCODE;
        private string _STOCKNAME;
        private string _UNITCODE;
        private int _LINETYPE;
        private string _LINENAME;
        private string _DISCOUNTNAME;
        /// <summary>
        /// Quantities, prices and sums are doubles, so 0.1 + 0.2 does not equal exactly 0.3;
        /// compare results with a tolerance.
        /// </summary>
        private double _AMOUNT;
        private double _PRICE;
        private double _TOTAL;
        private double _DISCPER;
        private string _LINEEXP;
        private double _DISCTOTALS;
        private double _SUBTOTALS;
        private double _VAT;
        private double _VATAMNT;
        private double _LINENET;
        private int _PARENTLNREF;
        private bool _isCAMPAIGNLINE;
        private int _VATINC;
        #endregion
        #region Get/Set PROPERTIES
        public double DISC1_RATE
        {
            get { return _DISC1_RATE; }
            set { _DISC1_RATE = value; }
        }
        public double DISC2_RATE
        {
            get { return _DISC2_RATE; }
            set { _DISC2_RATE = value; }
        }
        public double DISC3_RATE
        {
            get { return _DISC3_RATE; }
            set { _DISC3_RATE = value; }
        }
        public double DISC4_RATE
        {
            get { return _DISC4_RATE; }
            set { _DISC4_RATE = value; }
        }
        public double DISC5_RATE
        {
            get { return _DISC5_RATE; }
            set { _DISC5_RATE = value; }
        }
        public double DISC6_RATE
        {
            get { return _DISC6_RATE; }
            set { _DISC6_RATE = value; }
        }
        public int LINE_NO
        {
            get { return _LINE_NO; }
            set { _LINE_NO = value; }
        }
        public string STOCKCODE
        {
            // A null field is replaced by an empty string on read; STOCKNAME, UNITCODE, LINENAME
            // and LINEEXP use the same guard.
            get { if (_STOCKCODE != null) return _STOCKCODE; return ""; }
            set { _STOCKCODE = value; }
        }
        public string STOCKNAME
        {
            get { if (_STOCKNAME != null) return _STOCKNAME; return ""; }
            set { _STOCKNAME = value; }
        }
        public string UNITCODE
        {
            get { if (_UNITCODE != null) return _UNITCODE; return ""; }
            set { _UNITCODE = value; }
        }
        public int LINETYPE
        {
            get { return _LINETYPE; }
            set { _LINETYPE = value; }
        }
        public string LINENAME
        {
            get { if (_LINENAME != null) return _LINENAME; return ""; }
            set { _LINENAME = value; }
        }
        public string DISCOUNTNAME
        {
            // This getter has no null guard, unlike the neighbouring string properties: the
            // constructor sets an empty string, but a later null assignment reads back as null.
            get { return _DISCOUNTNAME; }
            set { _DISCOUNTNAME = value; }
        }
        public double AMOUNT
        {
            get { return _AMOUNT; }
            set { _AMOUNT = value; }
        }
        public double PRICE
        {
            get { return _PRICE; }
            set { _PRICE = value; }
        }
        public double TOTAL
        {
            get { return _TOTAL; }
            set { _TOTAL = value; }
        }
        public double DISCPER
        {
            get { return _DISCPER; }
            set { _DISCPER = value; }
        }
        public string LINEEXP
        {
            get { if (_LINEEXP != null) return _LINEEXP; return ""; }
            set { _LINEEXP = value; }
        }
        public double DISCTOTALS
        {
            get { return _DISCTOTALS; }
            set { _DISCTOTALS = value; }
        }
        public double SUBTOTALS
        {
            get { return _SUBTOTALS; }
            set { _SUBTOTALS = value; }
        }
        public double VAT
        {
            get { return _VAT; }
            set { _VAT = value; }
        }
        public double VATAMNT
        {
            get { return _VATAMNT; }
            set { _VATAMNT = value; }
        }
        public double LINENET
        {
            get { return _LINENET; }
            set { _LINENET = value; }
        }
        /// <summary>
        /// protected internal limits access to this assembly and to derived classes, so code
        /// outside the assembly that does not inherit from eCampaignLine cannot read or set it.
        /// </summary>
        protected internal int PARENTLNREF
        {
            get { return _PARENTLNREF; }
            set { _PARENTLNREF = value; }
        }
        /// <summary>
        /// The constructor sets this to false, so a new line is not marked as a campaign line until
        /// a caller sets it.
        /// </summary>
        public bool isCAMPAIGNLINE
        {
            get { return _isCAMPAIGNLINE; }
            set { _isCAMPAIGNLINE = value; }
        }

        public int VATINC
        {
            get { return _VATINC; }
            set { _VATINC = value; }
        }

        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// The order of assignments has no effect because no setter reads another field; the string
        /// defaults match what the guarded getters would return for null.
        /// </summary>
        public eCampaignLine()
        {
            DISC1_RATE = 0;
            DISC2_RATE = 0;
            DISC3_RATE = 0;
            DISC4_RATE = 0;
            DISC5_RATE = 0;
            DISC6_RATE = 0;
            LINE_NO = 0;
            STOCKCODE = "";
            STOCKNAME = "";
            UNITCODE = "";
            LINETYPE = 0;
            DISCOUNTNAME = "";
            AMOUNT = 0;
            PRICE = 0;
            TOTAL = 0;
            DISCPER = 0;
            LINEEXP = "";
            SUBTOTALS = 0;
            DISCTOTALS = 0;
            VAT = 0;
            VATAMNT = 0;
            LINENET = 0;
            PARENTLNREF = 0;
            isCAMPAIGNLINE = false;
            VATINC = 0;
        }

        #endregion

    }
}

/*
 * Holds one stock variant row: references, CODE and NAME, an ACTIVE int, CYPHCODE, three balance
 * figures and DETAIL text. Its string getters turn a stored null into "".
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockVariant
    {
        private int _LOGICALREF;

        private int _ITEMREF;

        private string _CODE;

        private string _NAME;

        /// <summary>
        /// ACTIVE is an int, not a bool, so values other than 0 and 1 are stored unchanged.
        /// </summary>
        private int _ACTIVE;

        private string _CYPHCODE;

        /// <summary>
        /// BALANCE, RESERVED and AVAILABLE_BALANCE are independent. After BALANCE = 10 and RESERVED
        /// = 3, AVAILABLE_BALANCE still reads 0.0, or its last assigned value, rather than 7,
        /// because no getter derives it.
        /// </summary>
        private double _BALANCE;

        private double _RESERVED;

        private double _AVAILABLE_BALANCE;

        private string _DETAIL;

        public eStockVariant()
        {
            this.LOGICALREF = 0;
            this.ITEMREF = 0;
            this.CODE = "";
            this.NAME = "";
            this.ACTIVE = 0;
            this.CYPHCODE = "";
            this.BALANCE = 0.0;
            this.RESERVED = 0.0;
            this.AVAILABLE_BALANCE = 0.0;
            this.DETAIL = "";
        }
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }
        public int ITEMREF
        {
            get { return _ITEMREF; }
            set { _ITEMREF = value; }
        }
        public string CODE
        {
            // Every string property of this type is guarded this way, so none of them reads null.
            get { return _CODE!=null ? _CODE : ""; }
            set { _CODE = value; }
        }
        public string NAME
        {
            get { return _NAME != null ? _NAME : ""; }
            set { _NAME = value; }
        }
        public int ACTIVE
        {
            get { return _ACTIVE; }
            set { _ACTIVE = value; }
        }
        public string CYPHCODE
        {
            get { return _CYPHCODE != null ? _CYPHCODE : ""; }
            set { _CYPHCODE = value; }
        }
        public double BALANCE
        {
            get { return _BALANCE; }
            set { _BALANCE = value; }
        }
        public double RESERVED
        {
            get { return _RESERVED; }
            set { _RESERVED = value; }
        }
        public double AVAILABLE_BALANCE
        {
            get { return _AVAILABLE_BALANCE; }
            set { _AVAILABLE_BALANCE = value; }
        }
        public string DETAIL
        {
            get { return _DETAIL != null ? _DETAIL : ""; }
            set { _DETAIL = value; }
        }
    }
}

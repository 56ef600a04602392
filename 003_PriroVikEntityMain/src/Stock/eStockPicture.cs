/*
 * Holds one picture record tied to a stock item: the item's reference, code and name, an order
 * number, group and five special codes, the PICTURE string and a PICTURESOURCE value. The
 * constructor starts numbers at 0 and strings at empty, except PICTURESOURCE, which starts at 1.
 * All string getters but PICTURE return "" for a null field without storing it; PICTURE returns
 * what was set, null included.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockPicture
    {
        /// <summary>
        /// The object is mutable and loads nothing itself; STOCKREF and STOCKCODE are kept
        /// separately and not checked against each other.
        /// </summary>
        public eStockPicture()
        {
            this._ID = 0;
            this._PICTURE = "";
            this._STOCKREF = 0;
            this._STOCKCODE = "";
            this._STOCKNAME = "";
            this._ORDERNR = 0;
            this._STOCKGROUP = "";
            this._SPECODE = "";
            this._SPECODE2 = "";
            this._SPECODE3 = "";
            this._SPECODE4 = "";
            this._SPECODE5 = "";
            // Example: new eStockPicture().PICTURESOURCE reads 1 while a new eStockPictureSP reads
            // 0, so copying one default into the other changes the value; this class does not
            // interpret it.
            this._PICTURESOURCE = 1;
        }

        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _STOCKREF;
        public int STOCKREF
        {
            get { return _STOCKREF; }
            set { _STOCKREF = value; }
        }

        private string _STOCKCODE;
        public string STOCKCODE
        {
            get
            {
                if (_STOCKCODE != null)
                    return _STOCKCODE;
                else
                    return "";
            }
            set { _STOCKCODE = value; }
        }

        private string _STOCKNAME;
        public string STOCKNAME
        {
            get
            {
                if (_STOCKNAME != null)
                    return _STOCKNAME;
                else
                    return "";
            }
            set { _STOCKNAME = value; }
        }

        private string _PICTURE;
        public string PICTURE
        {
            // No null guard: the picture string is returned as stored, and nothing here checks its
            // content or format.
            get { return _PICTURE; }
            set { _PICTURE = value; }
        }

        private int _ORDERNR;
        public int ORDERNR
        {
            // Plain int with no uniqueness check; two pictures of one item can share the same
            // ORDERNR.
            get { return _ORDERNR; }
            set { _ORDERNR = value; }
        }

        private string _STOCKGROUP;
        public string STOCKGROUP
        {
            get
            {
                if (_STOCKGROUP != null)
                    return _STOCKGROUP;
                else
                    return "" ;
            }
            set { _STOCKGROUP = value; }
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

        private string _SPECODE2;
        public string SPECODE2
        {
            get
            {
                if (_SPECODE2 != null)
                    return _SPECODE2;
                else
                    return "";
            }
            set { _SPECODE2 = value; }
        }

        private string _SPECODE3;
        public string SPECODE3
        {
            get
            {
                if (_SPECODE3 != null)
                    return _SPECODE3;
                else
                    return "";
            }
            set { _SPECODE3 = value; }
        }

        private string _SPECODE4;
        public string SPECODE4
        {
            get
            {
                if (_SPECODE4 != null)
                    return _SPECODE4;
                else
                    return "";
            }
            set { _SPECODE4 = value; }
        }

        private string _SPECODE5;
        public string SPECODE5
        {
            get
            {
                if (_SPECODE5 != null)
                    return _SPECODE5;
                else
                    return "";
            }
            set { _SPECODE5 = value; }
        }

        private int _PICTURESOURCE;
        public int PICTURESOURCE
        {
            get { return _PICTURESOURCE; }
            set { _PICTURESOURCE = value; }
        }

    }
}

/*
 * Holds a stock group's LOGICALREF, CODE and NAME; the constructor starts them at 0 and empty, and
 * both string getters return "" for a null field without rewriting it.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockGroup
    {

        public eStockGroup()
	    {
            this._LOGICALREF = 0;
            this._CODE = "";
            this._NAME = "";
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
                // So CODE never reads as null, even right after CODE = null.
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
    }
}

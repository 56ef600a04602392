/*
 * Holds a unit set's LOGICALREF, CODE and NAME, starting at 0, "" and "". The getters return
 * stored values as is, so a null assigned to CODE or NAME reads back as null.
 */
namespace PriroVik.EntityMain.Stock
{
    public class eStockUnitSet
    {
        private int _LOGICALREF;

        private string _CODE;

        private string _NAME;

        public eStockUnitSet()
        {
            this.LOGICALREF = 0;
            this.CODE = "";
            this.NAME = "";
        }
        public int LOGICALREF
        {
            get { return _LOGICALREF; }
            set { _LOGICALREF = value; }
        }
        public string CODE
        {
            get { return _CODE; }
            set { _CODE = value; }
        }
        public string NAME
        {
            get { return _NAME; }
            set { _NAME = value; }
        }
    }
}
